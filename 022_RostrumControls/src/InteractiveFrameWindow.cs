/*
 * Hosts a supplied UserControl in a frame window whose title properties are bound through the
 * window itself and refreshed by PropertyChanged. Once loaded, the window hooks its native message
 * loop so that a system restore command maximizes it, and it registers for the CloseAllWin message
 * so it can close itself. Closing by button takes two steps: the user confirms in a dialog, the
 * window hides, and a one-shot 100 ms timer then calls CloseWindow, which unhooks, closes and
 * sends the two toolbar messages. Every close, whatever causes it, ends in the Closed handler,
 * which sends CloseParentWin with the site string.
 */
namespace Rostrum.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media.Animation;
    using Rostrum.Entity;
    using Rostrum.MessageHub;
    using Rostrum.Util;
    using System.Windows.Threading;



    /// <summary>
    /// InteractiveFrameWindow.xaml 的交互逻辑
    /// </summary>
    public partial class InteractiveFrameWindow : System.Windows.Window, INotifyPropertyChanged
    {
        string _LeftTitle;
        public string LeftTitle
        {
            get { return _LeftTitle; }
            set
            {
                _LeftTitle = value;
                OnPropertyChanged("LeftTitle");
            }
        }

        bool _CenterTitleVisible;
        public bool CenterTitleVisible
        {
            get { return _CenterTitleVisible; }
            set
            {
                _CenterTitleVisible = value;
                OnPropertyChanged("CenterTitleVisible");
            }
        }

        /// <summary>
        /// LeftTitle and CenterTitleVisible notify on every assignment, but this setter returns
        /// early when given its current value and raises no notification.
        /// </summary>
        string _CenterTitle;
        public string CenterTitle
        {
            get { return _CenterTitle; }
            set
            {
                if (_CenterTitle == value)
                {
                    return;
                }
                _CenterTitle = value;
                OnPropertyChanged("CenterTitle");
            }
        }

        /// <summary>
        /// Set to true only in CloseWindow, and that runs only after a confirmed Close_Click, so a
        /// true value marks a close that went through the confirmation path.
        /// </summary>
        public bool IsClickClose = false;
        Rect rcnormal;
        HwndSourceHook hook;
        HwndSource hWndSource;
        string apiErrMsg;
        string Site;

        /// <summary>
        /// Fires at most once per confirmed close, because its Tick handler stops the timer before
        /// calling CloseWindow.
        /// </summary>
        DispatcherTimer CloseWindowTimer = new DispatcherTimer();

        string Url = "";
        /// <summary>
        /// Starts with an empty handler, so OnPropertyChanged can raise the event without a null
        /// check even when nothing has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = new PropertyChangedEventHandler((sender, e) => { });

        public InteractiveFrameWindow(UserControl userControl,string title = "",string site="")
        {
            // Must run first, because it creates MainGrid, which receives the hosted control
            // below.
            InitializeComponent();

            //设置大小
            var size = SizeCalculator.SetSizeByScreen(1100, 708, 1920);
            this.Width = size.Width ;
            this.Height = size.Height ;
            Site = site;
            this.Title = title;

            // The control becomes the single child of MainGrid and does not replace the window's
            // Content.
            this.MainGrid.Child = userControl;

            // With the window as its own DataContext, bindings in the window resolve against
            // LeftTitle, CenterTitle and CenterTitleVisible.
            this.DataContext = this;

            // 100 milliseconds: the delay between hiding the window and actually closing it.
            CloseWindowTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);

            CloseWindowTimer.Tick += (s, e) =>
            {
                CloseWindowTimer.Stop();
                this.CloseWindow();
            };

            this.Closed += new EventHandler(InteractiveFrameWindow_Closed);
            // Url holds the same value as Site, and it is the argument the Closed handler sends.
            Url = site;
        }

        private void InteractiveFrameWindow_Closed(object sender, EventArgs e)
        {


            // A null or empty site is sent as a single space, so CloseParentWin always gets a
            // non-empty string.
            if (string.IsNullOrEmpty(Url))
            {
                Url =" ";
            }
            MessageHub.Execute("CloseParentWin", Url);

        }

        private void FrameWin_Loaded(object sender, RoutedEventArgs e)
        {
            // The window handle exists once Loaded fires, so the hook is installed here and not in
            // the constructor.
            WindowInteropHelper helper = new WindowInteropHelper(this);
            hWndSource = HwndSource.FromHwnd(helper.Handle);
            hWndSource.AddHook(MainWindowProc);
            // The handler closes this window whatever argument it is given, and it returns true.
            MessageHub.Register("CloseAllWin", o =>
            {
                this.Close();
                return true;
            });
        }

        public IntPtr MainWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Only the system restore command is intercepted: the window is maximized, activated
            // and focused instead. Because handled stays false and zero is returned, Windows still
            // processes the message normally.
            if (msg == Constant.WM_SYSCOMMAND)
            {
                if (wParam == new IntPtr(SysCommand.SC_RESTORE))
                {
                    this.WindowState = System.Windows.WindowState.Maximized;
                    this.Activate();
                    this.Focus();
                }
            }
            return IntPtr.Zero;
        }

        public void ShowRestore()
        {
            // Show does not leave the minimized state, so a minimized window is set back to Normal
            // explicitly.
            this.Show();
            if (this.WindowState == System.Windows.WindowState.Minimized)
            {
                this.WindowState = System.Windows.WindowState.Normal;
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // The dialog size follows the window width: at 1100 wide it is 400 by 388. Only a true
            // result continues the close.
            if (MessageBoxWindowFixScale.DgShow(new Size( Width * 0.363636 ,Width* 0.363636 * 0.97), "确认关闭吗？", "", this, DialogMode.ComboButton, "取消", "确定", ""))
            {
 
                // Hiding removes the window from view at once, and the real close happens on the
                // timer tick about 100 ms later.
                this.Hide();
                CloseWindowTimer.Start();
            }
        }

        private void CloseWindow()
        {
            // Relies on FrameWin_Loaded having set hWndSource, and removes the hook before the
            // handle goes away.
            hWndSource.RemoveHook(MainWindowProc);
            IsClickClose = true;
            this.Close();
            // Both toolbar messages are sent only after this window has closed.
            MessageHub.Execute("ShowToolBarH");
            MessageHub.Execute("ShowToolBarV");
        }

        private void btnMaximize_Click(object sender, RoutedEventArgs e)
        {
            // Places the window at the origin and sizes it to SystemParameters.WorkArea.
            // WindowState itself stays as it was.
            this.Left = 0;
            this.Top = 0;
            Rect _oRect = SystemParameters.WorkArea;
            this.Width = _oRect.Width;
            this.Height = _oRect.Height;

        }


        #region 窗口大小发生变化事件
        /// <summary>
        /// 窗口大小发生变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrameWin_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }
        #endregion

        private void Minimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }

        private void FrameWin_StateChanged(object sender, EventArgs e)
        {
        }

        #region 窗口可拖动

        private void Move_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove is valid only while the left button is down, hence the check. Any exception
            // it still throws is caught and ignored, so the window stays where it is.
            if (e.LeftButton == MouseButtonState.Pressed)
                try
                {
                    DragMove();
                }
                catch (Exception ex)
                {

                }
        }
        #endregion

        #region 返回首页触发事件
        /// <summary>
        /// 返回首页触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_return_Click(object sender, RoutedEventArgs e)
        {
            // Only sends ReturnCasesHome, and this window stays open.
            Rostrum.MessageHub.MessageHub.Execute("ReturnCasesHome");
        }
        #endregion

        #region 数据变化后刷新通知
        /// <summary>
        /// 数据更换后刷新通知
        /// </summary>
        /// <param name="name"></param>
        public void OnPropertyChanged(string name)
        {
            // The name must match a bound property's name for that binding to refresh.
            this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
