/*
 * Hosts a UserControl as a tool window that does not close or hide itself through its buttons:
 * close and minimize send MessageHub messages for another handler to act on. It sizes itself in
 * OnInitialized and keeps a normal size in rcnormal. It also keeps the last maximize-or-normal
 * choice in lastWindowState, which ShowRestore combines with the native ShowWindow call to bring
 * the window back. A SizeChanged check pulls an oversized window back into the work area. The
 * settings menu opens the about, advice and contact windows, or asks to relogin after
 * confirmation.
 */
namespace Rostrum.Controls
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media.Animation;
    using Rostrum.MessageHub;
    using Rostrum.Util;

    /// <summary>
    /// InteractiveToolFrameWindow.xaml 的交互逻辑
    /// </summary>
    public partial class InteractiveToolFrameWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Only the restore value is declared, because ShowRestore passes only this one as
        /// nCmdShow.
        /// </summary>
        private enum ShowWindowCommands : int
        {
            /// <summary>
            /// Activates and displays the window. If the window is minimized or 
            /// maximized, the system restores it to its original size and position.
            /// An application should specify this flag when restoring a minimized window.
            /// </summary>
            Restore = 9,
        }

        /// <summary>
        /// Win32 ShowWindow from user32, called with this window's handle.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, ShowWindowCommands nCmdShow);

        #region 定义参数
        string _TitleImgSource;
        /// <summary>
        /// IMG图片名称
        /// </summary>
        public string TitleImgSource
        {
            get { return _TitleImgSource; }
            set
            {
                _TitleImgSource = value;
                // Notifies on every assignment, including an unchanged value.
                OnPropertyChanged("TitleImgSource");
            }

        }

        string _LeftTitle;
        /// <summary>
        /// 标题
        /// </summary>
        public string LeftTitle
        {
            get { return _LeftTitle; }
            set
            {
                _LeftTitle = value;
                OnPropertyChanged("LeftTitle");
            }
        }
        public bool IsClickClose = false;
        /// <summary>
        /// The size btnNormal_Click returns to. It is assigned once, in the constructor.
        /// </summary>
        Rect rcnormal;
        HwndSourceHook hook;
        HwndSource hWndSource;

        string apiErrMsg;

        public bool IsCloseFrameWin;//专门处理临时任务关闭是部分关闭操作前关闭主框架
        public bool IsEditFrameWin;//不压到弹窗下方
        /// <summary>
        /// Starts as Maximized, so ShowRestore maximizes the window unless btnNormal_Click has been
        /// used since the last maximize.
        /// </summary>
        WindowState lastWindowState = WindowState.Maximized;
        #endregion

        #region 通知界面刷新
        /// <summary>
        /// 通知界面是否刷新
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = new PropertyChangedEventHandler((sender, e) => { });
        #endregion

        #region 初始化界面
        public InteractiveToolFrameWindow(UserControl userControl, string title = "")
        {
            // Creates the template and named parts that later handlers look up.
            InitializeComponent();

            this.Title = title;
            // The hosted control replaces the whole Content.
            this.Content = userControl;
            //获取窗口大小
            rcnormal = new Rect(0, 0, this.Width, this.Height);

            // The window is its own DataContext, so bindings resolve against TitleImgSource and
            // LeftTitle.
            this.DataContext = this;
        }

        protected override void OnInitialized(EventArgs e)
        {
            // The base call raises Initialized first; after that the size from SizeCalculator
            // replaces Width and Height.
            base.OnInitialized(e);
            var size = SizeCalculator.SetSizeByScreen(1100, 708, 1920);
            this.Width = size.Width;
            this.Height = size.Height;
        }

        private void FrameWin_Loaded(object sender, RoutedEventArgs e)
        {
            WindowInteropHelper helper = new WindowInteropHelper(this);
            // The handle exists once Loaded fires, which is why the hook is installed here.
            hWndSource = HwndSource.FromHwnd(helper.Handle);
            hWndSource.AddHook(MainWindowProc);
            // On CloseAllWin the window closes, whatever the argument, and the handler returns
            // true.
            MessageHub.Register("CloseAllWin", o =>
            {
                this.Close();
                return true;
            });
        }





        /**
         * 
         * 解决双击任务栏会最大化消息遮挡一半界面的问题
         */
        public IntPtr MainWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Only SC_RESTORE is rewritten into maximize, activate and focus. Handled stays false
            // and zero is returned, so default processing still happens.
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
            // Show keeps a minimized window minimized. The native restore brings it back, and
            // lastWindowState is then reapplied: Maximized after btnMaximize_Click, Normal after
            // btnNormal_Click.
            this.Show();
            ShowWindow(new WindowInteropHelper(this).Handle, ShowWindowCommands.Restore);
            this.WindowState = lastWindowState;
        }
        #endregion

        #region 关闭事件
        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // Unhooks and sets the flag, but the window stays open here; closing is left to the
            // CloseInteractiveToolFrameWindow handler. The flag was just set, so when
            // IsCloseFrameWin holds, the argument sent is always true.
            hWndSource.RemoveHook(MainWindowProc);
            IsClickClose = true;
            if (IsCloseFrameWin)
                MessageHub.Execute("CloseInteractiveToolFrameWindow", IsClickClose);
            else
                MessageHub.Execute("CloseInteractiveToolFrameWindow");
        }
        #endregion

        #region 最大化事件
        /// <summary>
        /// 最大化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMaximize_Click(object sender, RoutedEventArgs e)
        {
            // Fills SystemParameters.WorkArea from the origin and records Maximized, without
            // setting WindowState.
            this.Left = 0;
            this.Top = 0;
            Rect rect = SystemParameters.WorkArea;
            this.Width = rect.Width;
            this.Height = rect.Height;
            lastWindowState = WindowState.Maximized;
        }

        #endregion
 
        private void btnNormal_Click(object sender, RoutedEventArgs e)
        {
            // Returns to the size held in rcnormal and swaps the buttons. The template must
            // contain buttons named btnMaximize and btnNormal for these casts to reach real
            // buttons.
            this.Width = rcnormal.Width;
            this.Height = rcnormal.Height;


            ((System.Windows.Controls.Button)(this.Template.FindName("btnMaximize", this))).Visibility = Visibility.Visible;
            ((System.Windows.Controls.Button)(this.Template.FindName("btnNormal", this))).Visibility = Visibility.Collapsed;
            lastWindowState = WindowState.Normal;
        }

        private void FrameWin_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Triggers when either actual dimension exceeds the work area. Example: with a 1920 by
            // 1040 work area, a window measuring 1936 wide is taken out of Maximized and set to
            // 1920 by 1040. That resize raises SizeChanged again, but 1920 no longer exceeds 1920,
            // so it does not repeat.
            if ((this.ActualHeight > SystemParameters.WorkArea.Height) || (this.ActualWidth > SystemParameters.WorkArea.Width))
            {
                // Leaving Maximized first lets btnMaximize_Click set the explicit position and
                // size, and that call also records Maximized.
                this.WindowState = WindowState.Normal;
                this.btnMaximize_Click(null, null);
            }
        }
        #region 设置最小化事件
        /// <summary>
        /// 设置最小化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Minimize_Click(object sender, RoutedEventArgs e)
        {
            // Minimizes locally and then notifies listeners through
            // MinimizeInteractiveToolFrameWindow.
            WindowState = System.Windows.WindowState.Minimized;
            MessageHub.Execute("MinimizeInteractiveToolFrameWindow");
        }
        #endregion

        private void btnSetting_Click(object sender, RoutedEventArgs e)
        {
            // The popup is a template part, and each click opens it again.
            Popup settingMenu = (Popup)(this.Template.FindName("settingMenuPopup", this));
            settingMenu.IsOpen = true;
        }

        private void btnAbout_Click(object sender, RoutedEventArgs e)
        {
            // Shows the about window, then sends OpenBackGroundCanvas.
            AboutWin.ShowWindow();
            MessageHub.Execute("OpenBackGroundCanvas");
        }

        private void btnReStart_Click(object sender, RoutedEventArgs e)
        {
            // Only a result of 0 sends Relogin with true; any other result does nothing.
            var msgResult = MessageBoxWindow.DgShow(new ReloginConfirm(), null, DialogMode.ComboButton, DialogSize.Lage, "", "");
            if (msgResult == 0)
                MessageHub.Execute("Relogin", true);
        }

        private void btnAdvice_Click(object sender, RoutedEventArgs e)
        {
            // Shows the advice window, then sends OpenBackGroundCanvas.
            AdviceWin.ShowWindow();
            MessageHub.Execute("OpenBackGroundCanvas");
        }

        private void btnContactUs_Click(object sender, RoutedEventArgs e)
        {
            // Shows the contact window, then sends OpenBackGroundCanvas.
            ContactUsWinOld.ShowWindow();
            MessageHub.Execute("OpenBackGroundCanvas");
        }

        #region 窗口状态改变事件
        /// <summary>
        /// 窗口状态改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrameWin_StateChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region 移动事件
        /// <summary>
        /// 移动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Move_MouseMove(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region 通知界面刷新
        /// <summary>
        /// 通知界面是否刷新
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
