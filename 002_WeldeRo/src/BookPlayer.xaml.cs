/*
 * Plays one media file or URI for a given track ID through libvlc inside a WPF window, either as a
 * fixed-height audio bar or as a resizable video window. The constructor creates the player, wires
 * its events and arms a one-shot timer, and the Loaded handler then starts playback and that
 * timer. Player callbacks arrive off the UI thread and go through the Dispatcher to update the
 * time label, progress slider and play button, while many volume, seek and stop calls run on
 * background tasks. The playerStatus field decides what the play button does, and IsSliding keeps
 * time updates from moving the slider while the user drags it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Vlc.DotNet.Wpf;

namespace WeldeRo
{
    /// <summary>
    /// BookPlayer.xaml 的交互逻辑
    /// </summary>
    public partial class BookPlayer : Window
    {
        #region 参数
        /// <summary>
        /// 播放ID
        /// </summary>
        private string trackID;

        /// <summary>
        /// Folder libvlc is loaded from, set once in the constructor before CreatePlayer.
        /// </summary>
        private DirectoryInfo vlcLibDirectory;

        /// <summary>
        /// 播放器状态
        /// </summary>
        private enum PlayerStatus
        {
            PLAYING,
            PAUSE,
            STOP
        }

        /// <summary>
        /// Set to PLAYING by the constructor and Play, to STOP by EndReached; btnStar_Click and the
        /// progress-bar release both branch on it.
        /// </summary>
        private PlayerStatus playerStatus;

        /// <summary>
        /// 标识是否音频格式
        /// </summary>
        private bool isAudio;

        /// <summary>
        /// 是否已经设置总长度
        /// </summary>
        private bool IsSetTotal;

        /// <summary>
        /// 当前音量
        /// </summary>
        private double tmpVolumeValue;

        /// <summary>
        /// 是否拖动进度条
        /// </summary>
        private bool IsSliding;

        #endregion

        #region 事件

        /// <summary>
        /// 显示错误事件
        /// </summary>
        /// <param name="errMsg"></param>
        public delegate void ShowErrorDelegate(string errMsg);

        /// <summary>
        /// 显示错误事件
        /// </summary>
        public event ShowErrorDelegate ShowErrorEvent;

        /// <summary>
        /// 停止事件
        /// </summary>
        /// <param name="id"></param>
        public delegate void StopDelegate(string id);

        /// <summary>
        /// 停止事件
        /// </summary>
        public event StopDelegate StopEvent;
        #endregion

        /// <summary>
        /// Tick handler for startTimer: stopping the timer first makes it fire only once, 500 ms
        /// after Loaded starts it, and it then sets the player volume to 100 again once playback is
        /// under way.
        /// </summary>
        public void timeCycle(object sender, EventArgs e)
        {
            //循环一次后停止定时器
            startTimer.Stop();
            Task.Factory.StartNew(() =>
            {
                VlcControl.SourceProvider.MediaPlayer.Audio.Volume = 100;
            });


        }

        /// <summary>
        /// Its interval and Tick handler are set in the constructor; it is started only after Play
        /// succeeds in BookPlayer_Loaded.
        /// </summary>
        private DispatcherTimer startTimer = new DispatcherTimer();

        /// <summary>
        /// Passed to new Uri in Play and in the restart branch of btnStar_Click, so it must be an
        /// absolute path or URI; an empty value makes the window close as soon as it loads.
        /// </summary>
        public string fileName="";

        /// <summary>
        /// 创建播放窗口
        /// </summary>
        /// <param name="TrackID"></param>
        /// <param name="fileName"></param>
        /// <param name="IsAudio"></param>
        /// <param name="VlcLibDirectory">libvlc 所在目录; null: libvlc\win-x86|win-x64 beside the program</param>
        public BookPlayer(string TrackID, string fileName,  bool IsAudio = false, int AudioPosition = 0, DirectoryInfo VlcLibDirectory = null)
        {
            InitializeComponent();
            this.trackID = TrackID;
            this.isAudio = IsAudio;
            this.fileName = fileName;
            Loaded += BookPlayer_Loaded;
            // Audio mode uses a fixed 88-pixel bar that cannot be resized and is placed by
            // AudioPosition.
            if (IsAudio)
            {
                Height = 88;
                ResizeMode = ResizeMode.NoResize;
                WindowState = WindowState.Normal;

                // Each case centres the bar horizontally using the current Width and differs only
                // in Top; with a maximized screen height of 1080, case 0 gives 864 (80%), case 1
                // gives 992 (flush with the bottom) and case 2 gives 979. Any other value leaves
                // the default startup location.
                switch (AudioPosition)
                {
                    case 0:
                        MaxWidth = SystemParameters.MaximizedPrimaryScreenWidth;
                        MaxHeight = SystemParameters.MaximizedPrimaryScreenHeight;
                        WindowStartupLocation = WindowStartupLocation.Manual;
                        Left = MaxWidth / 2 - Width / 2;
                        Top = MaxHeight * 0.8;
                        break;
                    case 1: //底部
                        MaxWidth = SystemParameters.MaximizedPrimaryScreenWidth;
                        MaxHeight = SystemParameters.MaximizedPrimaryScreenHeight;
                        WindowStartupLocation = WindowStartupLocation.Manual;
                        Left = MaxWidth / 2 - Width / 2;
                        Top = MaxHeight - Height; 
                        break;
                    case 2:
                        MaxWidth = SystemParameters.MaximizedPrimaryScreenWidth;
                        MaxHeight = SystemParameters.MaximizedPrimaryScreenHeight;
                        WindowStartupLocation = WindowStartupLocation.Manual;
                        Left = MaxWidth / 2 - Width / 2;
                        Top = MaxHeight - Height-13;
                        break;
                    default:
                        break;
                }
            }

            // A caller-supplied directory wins; otherwise libvlc is looked up beside the entry
            // assembly, with IntPtr.Size 4 (a 32-bit process) choosing win-x86 and anything else
            // win-x64.
            var location = new System.IO.FileInfo(Assembly.GetEntryAssembly().Location).DirectoryName;
            vlcLibDirectory = VlcLibDirectory ?? new DirectoryInfo(System.IO.Path.Combine(location, "libvlc", IntPtr.Size == 4 ? "win-x86" : "win-x64"));

            // Must come before every MediaPlayer access below, because the player object exists
            // only after this call.
            VlcControl.SourceProvider.CreatePlayer(vlcLibDirectory);

            // Not mandatory, but log can be very useful to debug it if something goes wrong
            VlcControl.SourceProvider.MediaPlayer.Log += (_, args) =>
            {
                var message =
                    $"libVlc : {args.Level} {args.Message} @ {args.Module}";
            };

            // Feeds the current-time label, the progress slider and the one-time total-length
            // setup.
            VlcControl.SourceProvider.MediaPlayer.TimeChanged += new EventHandler<Vlc.DotNet.Core.VlcMediaPlayerTimeChangedEventArgs>(MediaPlayer_TimeChanged);

            playerStatus = PlayerStatus.PLAYING;

            VlcControl.SourceProvider.MediaPlayer.EncounteredError += MediaPlayer_EncounteredError;

            // Set before ValueChanged is subscribed, so this initial 100 does not run
            // SliderVolume_ValueChanged.
            sliderVolume.Value = 100;
            sliderVolume.ValueChanged += SliderVolume_ValueChanged;

            //停止完成事件
            VlcControl.SourceProvider.MediaPlayer.EndReached += MediaPlayer_EndReached;

            Closed += BookPlayer_Closed;


            startTimer.Tick += new EventHandler(timeCycle);
            //设置时间间隔0.5秒
            startTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);

        }

        /// <summary>
        /// Pauses the player on a background task after the window is gone.
        /// </summary>
        private void BookPlayer_Closed(object sender, EventArgs e)
        {

            Task.Factory.StartNew(() =>
            {
                VlcControl.SourceProvider.MediaPlayer.SetPause(true);
            });
        }

        /// <summary>
        /// 播放完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MediaPlayer_EndReached(object sender, Vlc.DotNet.Core.VlcMediaPlayerEndReachedEventArgs e)
        {
            // EndReached is raised on a libvlc thread, so all control updates are marshalled to
            // the UI thread here.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // STOP makes the next play click reload fileName from the start, and the disabled
                // progress bar is enabled again by that click.
                playerStatus = PlayerStatus.STOP;

                ImageBrush imgBtn = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/WeldeRo;component/Images/Button/mu_play.png", UriKind.RelativeOrAbsolute)));
                btnStar.Background = imgBtn;
                btnStar.ToolTip = "播放";

                mediaProgressBar.Value = 0;
                lbCurTime.Content = "00:00:00";
                mediaProgressBar.IsEnabled = false;

                StopEvent?.Invoke(trackID);

                // An audio bar closes itself at the end of the track; a video window stays open at
                // position zero.
                if (isAudio)
                {
                    Close();
                }

            }));
        }

        /// <summary>
        /// Raises StopEvent with the track ID for every close, including closes that follow the end
        /// of the track, errors or the close button.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            StopEvent?.Invoke(trackID);
        }

        /// <summary>
        /// 加载窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BookPlayer_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName))
                {
                    Close();
                    return;
                }

                // Any exception from Play, such as a path that new Uri rejects, is caught below
                // and reported through ShowErrorEvent before the window closes.
                Play();
                startTimer.Start();
            }
            catch (Exception ex)
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    ShowErrorEvent?.Invoke(ex.Message);
                    Close();
                }));
            }
        }

        /// <summary>
        /// 开始播放
        /// </summary>
        public void Play()
        {

            // Stopping first lets Play load fileName from its beginning even if something is
            // already playing.
            VlcControl.SourceProvider.MediaPlayer.Stop();
            VlcControl.SourceProvider.MediaPlayer.Play(new Uri(fileName));

            playerStatus = PlayerStatus.PLAYING;

            // Resets the remembered volume that the mute icon restores.
            tmpVolumeValue = 100;
            Task.Factory.StartNew(() =>
            {
                VlcControl.SourceProvider.MediaPlayer.Audio.Volume = 100;
            });

        }

        /// <summary>
        /// 播放器遇到错误
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MediaPlayer_EncounteredError(object sender, Vlc.DotNet.Core.VlcMediaPlayerEncounteredErrorEventArgs e)
        {
            // Player errors carry no detail here, so a fixed message is sent before the window
            // closes.
            this.Dispatcher.Invoke(new Action(() =>
            {
                ShowErrorEvent?.Invoke("播放失败");
                Close();
            }));
        }

        /// <summary>
        /// 音量滑动改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SliderVolume_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Read on the UI thread before the task starts. Convert.ToInt32 rounds half to even,
            // so a slider value of 50.5 becomes volume 50 and 51.5 becomes 52.
            double sliderValue = sliderVolume.Value;

            Task.Factory.StartNew(() =>
            {
                VlcControl.SourceProvider.MediaPlayer.Audio.Volume = Convert.ToInt32(sliderValue);
            });

            //图像显示调整
            if (VlcControl.SourceProvider.MediaPlayer.Audio.Volume == 0)
            {
                imgVolumeMute.Visibility = Visibility.Visible;
                imgVolumeOpen.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// 结束播放窗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MediaPlayer_Stopped(object sender, Vlc.DotNet.Core.VlcMediaPlayerStoppedEventArgs e)
        {
        }

        /// <summary>
        /// 当前时间改变触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MediaPlayer_TimeChanged(object sender, Vlc.DotNet.Core.VlcMediaPlayerTimeChangedEventArgs e)
        {
            // NewTime is in milliseconds. The slider follows it only while the user is not
            // dragging, so a drag is not pulled back.
            this.Dispatcher.Invoke(new Action(() =>
            {
                lbCurTime.Content = GetTimeSpan(e.NewTime).ToString(@"hh\:mm\:ss");
                if (!IsSliding)
                {
                    mediaProgressBar.Value = e.NewTime;
                }
                // The total is filled in once, the first time the player reports a non-zero
                // length; Maximum is also in milliseconds, so slider values map straight onto
                // player time.
                if (lbTotalTime != null && VlcControl.SourceProvider.MediaPlayer.Length != 0 && !IsSetTotal)
                {
                    IsSetTotal = true;
                    lbTotalTime.Content = GetTimeSpan(VlcControl.SourceProvider.MediaPlayer.Length).ToString(@"hh\:mm\:ss");
                    mediaProgressBar.Maximum = VlcControl.SourceProvider.MediaPlayer.Length;

                }
            }));

        }
        /// <summary>
        /// 获取时间
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public TimeSpan GetTimeSpan(long ms)
        {
            //毫秒
            int MS = Convert.ToInt32(ms % 1000);
            //毫秒转秒
            int Sec = Convert.ToInt32(((ms / 1000) % 60));
            //分钟
            int Min = Convert.ToInt32((ms / 1000 / 60) % 60);
            //粗暴显示小时
            int Hours = Convert.ToInt32((ms / 1000 / 60 / 60) % 24);
            //天
            int Day = Convert.ToInt32(ms / 1000 / 60 / 60 / 24);
            // Example: 3,725,500 ms gives 500 ms, 3725 % 60 = 5 s, 62 % 60 = 2 min, 1 h and 0
            // days, shown as 01:02:05. The hh\:mm\:ss format leaves out days, so 90,000,000 ms (1
            // day 1 hour) displays as 01:00:00.
            return new TimeSpan(Day, Hours, Min, Sec, MS);
        }

        /// <summary>
        /// 播放、暂停
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStar_Click(object sender, RoutedEventArgs e)
        {
            //暂停
            if (playerStatus == PlayerStatus.PLAYING)
            {
                // From PLAYING: pause and show the play icon.
                VlcControl.SourceProvider.MediaPlayer.Pause();
                playerStatus = PlayerStatus.PAUSE;
                ImageBrush imgBtn = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/WeldeRo;component/Images/Button/mu_play.png", UriKind.RelativeOrAbsolute)));
                btnStar.Background = imgBtn;
                btnStar.ToolTip = "播放";
            }
            //继续播放
            else if (playerStatus == PlayerStatus.PAUSE)
            {
                // From PAUSE: Play with no argument resumes the loaded media where it stopped.
                VlcControl.SourceProvider.MediaPlayer.Play();
                playerStatus = PlayerStatus.PLAYING;

                ImageBrush imgBtn = new ImageBrush();
                imgBtn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WeldeRo;component/Images/Button/mu_pause.png", UriKind.RelativeOrAbsolute));
                imgBtn.Stretch = Stretch.Fill;
                btnStar.Background = imgBtn;
                btnStar.ToolTip = "暂停";

                mediaProgressBar.IsEnabled = true;
            }
            //从头播放
            else if (playerStatus == PlayerStatus.STOP)
            {
                // From STOP: reload fileName from the beginning and re-enable the progress bar
                // that EndReached disabled.
                VlcControl.SourceProvider.MediaPlayer.Play(new Uri(fileName));

                playerStatus = PlayerStatus.PLAYING;

                ImageBrush imgBtn = new ImageBrush();
                imgBtn.ImageSource = new BitmapImage(new Uri("pack://application:,,,/WeldeRo;component/Images/Button/mu_pause.png", UriKind.RelativeOrAbsolute));
                imgBtn.Stretch = Stretch.Fill;
                btnStar.Background = imgBtn;
                btnStar.ToolTip = "暂停";

                mediaProgressBar.IsEnabled = true;

            }
        }


        /// <summary>
        /// 双击最大化最小化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double click maximizes only a video window; any window not in Normal state goes
            // back to Normal.
            if (e.ClickCount == 2)
            {
                if (this.WindowState == WindowState.Normal)
                {
                    if (!isAudio)
                    {
                        WindowState = WindowState.Maximized;
                    }
                }
                else
                {
                    WindowState = WindowState.Normal;
                }
            }
        }

        /// <summary>
        /// 拖动窗体范围
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Pauses synchronously, stops on a background task and then closes, which triggers
            // OnClosing and BookPlayer_Closed in turn.
            VlcControl.SourceProvider.MediaPlayer.Pause();

            Task.Factory.StartNew(() =>
            {
                VlcControl.SourceProvider.MediaPlayer.Stop();
            });

            this.Close();
        }

        private void Move_MouseMove(object sender, MouseEventArgs e)
        {
            //左键按下
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                try
                {
                    // DragMove throws if the left button is no longer held when it runs; the
                    // exception is discarded and the window stays where it is.
                    DragMove();
                }
                catch (Exception)
                {
                }

            }
        }

        private void sliderVolume_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Pressing the volume slider clears the remembered volume, so a later click on the
            // mute icon at zero volume does not restore an older value.
            tmpVolumeValue = 0;
        }

        /// <summary>
        /// 图标切换，音量设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgVolume_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Acts as a mute toggle: a non-zero slider value is stored and the slider set to 0,
            // which reaches the player through SliderVolume_ValueChanged; at 0 the stored value is
            // put back if there is one. For example, 70 goes to 0, and the next click restores 70.
            if (sliderVolume.Value == 0)
            {
                imgVolumeMute.Visibility = Visibility.Visible;
                imgVolumeOpen.Visibility = Visibility.Hidden;

                if (tmpVolumeValue != 0)
                {
                    sliderVolume.Value = tmpVolumeValue;
                }
            }
            else
            {
                tmpVolumeValue = sliderVolume.Value;
                sliderVolume.Value = 0;
                imgVolumeMute.Visibility = Visibility.Hidden;
                imgVolumeOpen.Visibility = Visibility.Visible;
            }
        }

        private void mediaProgressBar_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void mediaProgressBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void mediaProgressBar_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            // Slider values are milliseconds because Maximum was set from the media length.
            long timevalue = (long)mediaProgressBar.Value;
            //播放时，进度条改变
            if (playerStatus == PlayerStatus.PLAYING)
            {
                // While playing, seek and call Play on a background task so playback continues
                // from the new time.
                Task.Factory.StartNew(() =>
                {
                    VlcControl.SourceProvider.MediaPlayer.Time = timevalue;
                    VlcControl.SourceProvider.MediaPlayer.Play();
                });
            }
            //暂停播放，滑动后设置时间，但图片不播出
            else if (playerStatus == PlayerStatus.PAUSE)
            {
                // While paused, only the time is moved and the label updated, since no TimeChanged
                // events refresh it during a pause; in STOP nothing is seeked.
                Task.Factory.StartNew(() =>
                {
                    VlcControl.SourceProvider.MediaPlayer.Time = timevalue;
                });


                this.Dispatcher.Invoke(new Action(() =>
                {
                    lbCurTime.Content = GetTimeSpan(timevalue).ToString(@"hh\:mm\:ss");
                }));

            }


            // Lets TimeChanged drive the slider again after the release.
            IsSliding = false;
        }

        private void mediaProgressBar_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            //左键按下
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Moving over the slider with the left button held marks a drag in progress.
                IsSliding = true;
            }

        }

        private void Window_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clears the drag flag when the button is released anywhere in the window, not only
            // over the slider.
            if (IsSliding)
            {
                IsSliding = false;
            }
        }
    }
}
