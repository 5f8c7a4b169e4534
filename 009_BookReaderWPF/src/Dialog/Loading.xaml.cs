/*
 * A loading overlay with a spinning image: becoming visible starts an 80 ms timer that turns the
 * image 45 degrees per tick, and becoming hidden stops it. Complete waits two seconds, stops the
 * spinner, swaps in the completion image and CompleteInfo, then hides the overlay one second
 * later. A cancel button is offered only if something has subscribed to UplaodCancel when Show is
 * called.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Threading;
using NLog;
using System.Reflection;

namespace BookReader.WPF.Dialog
{
    /// <summary>
    /// 加载等待
    /// </summary>
    public partial class Loading : UserControl, DialogControl
    {
        /// <summary>
        /// The logger is named after the declaring type, here Loading.
        /// </summary>
        private static Logger logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType.Name);
        public event UplaodCancelHandler UplaodCancel;
        public string LoadingInfo { get; set; }
        public string CompleteInfo { get; set; }

        private DispatcherTimer timer = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Loading()
        {
            InitializeComponent();
            InitTimer();
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The handler reads Visibility rather than the event's new value, so the timer follows
            // Show and Close.
            if (this.Visibility==Visibility.Visible)
            {
                timer.Start();
            }
            else
            {
                timer.Stop();
            }
        }

        private void InitTimer()
        {
            timer = new DispatcherTimer();
            timer.Interval = new TimeSpan(0, 0, 0, 0, 80);
            timer.Tick += Timer_Tick;
        }

        /// <summary>
        /// Advanced in Timer_Tick and kept within 0 to 315 by the modulo.
        /// </summary>
        private double m_Angle = 0;
        private void Timer_Tick(object sender, EventArgs e)
        {
            m_Angle += 45;
            m_Angle %= 360;
            LoadingImage.RenderTransform = new RotateTransform(m_Angle, LoadingImage.ActualWidth / 2, LoadingImage.ActualHeight / 2);
        }

        private void ResetImage()
        {
            LoadingImage.Source = new BitmapImage(new Uri("/melnetor.bookReader;component/Resources/share/img_loading.png", UriKind.Relative));
            LoadingImage.RenderTransform = new RotateTransform(0, LoadingImage.ActualWidth / 2, LoadingImage.ActualHeight / 2);
            // The message is reset to LoadingInfo on every Show, and again in Complete before
            // CompleteInfo replaces it.
            LoadingMessage.Text = LoadingInfo;
            m_Angle = 0;
        }

        #region Method

        /// <summary>
        /// 显示
        /// </summary>
        public void Show()
        {
            this.ResetImage();
            // The subscription is read here, so a handler added after Show does not reveal the
            // button until the next Show.
            btnCancel.Visibility = UplaodCancel != null ? Visibility.Visible : Visibility.Collapsed;
            if (this.Visibility != Visibility.Visible)
            {
                this.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void Close()
        {
            if (this.Visibility != Visibility.Collapsed)
            {
                this.Visibility = Visibility.Collapsed;
            }
        }


        public void Complete()
        {
            Delay(() =>
            {
                timer.Stop();
                ResetImage();
                LoadingImage.Source = new BitmapImage(new Uri("/melnetor.bookReader;component/Resources/share/img_complete_s1.png", UriKind.Relative));
                LoadingMessage.Text = CompleteInfo;
                // The nested delay closes the overlay about three seconds after Complete was
                // called.
                Delay(() => this.Close(), 1);
            }, 2);
        }

        private void Delay(Action action, double delay)
        {
            new Thread(() =>
            {
                // delay is in seconds and is slept on a new thread so the UI thread stays free;
                // the action then runs through the dispatcher.
                Thread.Sleep((int)(delay * 1000));
                this.Dispatcher.BeginInvoke(action);
            }).Start();
        }

        #endregion
        /// <summary>
        /// 取消操作
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            logger.Info("用户点击取消");
            // Only raises the event; this handler does not close the overlay itself.
            UplaodCancel?.Invoke();
        }
    }
}
