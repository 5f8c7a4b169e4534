#pragma warning disable 1591

namespace Rostrum.Controls {
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.ComponentModel;
    using System.Windows.Threading;
    using Rostrum.Util;
    using Rostrum.MessageHub;
    using Rostrum.Entity;
    using Rostrum.Controls;

    /// <summary>
    /// InteractiveFrameWindowForEdit.xaml 的交互逻辑
    /// </summary>
    public partial class InteractiveFrameWindowForEdit : System.Windows.Window, INotifyPropertyChanged {

        #region 命名空间及变量定义

        string _LeftTitle;
        /// <summary>
        /// Raises a change notification on every assignment, even when the value has not changed.
        /// </summary>
        public string LeftTitle {
            get { return _LeftTitle; }
            set {
                _LeftTitle = value;
                OnPropertyChanged("LeftTitle");
            }
        }

        //是否标题显示
        bool _CenterTitleVisible;
        public bool CenterTitleVisible {
            get { return _CenterTitleVisible; }
            set {
                _CenterTitleVisible = value;
                OnPropertyChanged("CenterTitleVisible");
            }
        }

        //标题显示内容
        string _CenterTitle;
        public string CenterTitle {
            get { return _CenterTitle; }
            set {
                // Assigning the current value returns early, so no notification is raised.
                if (_CenterTitle == value) {
                    return;
                }
                _CenterTitle = value;
                OnPropertyChanged("CenterTitle");
            }
        }

        /// <summary>
        /// Becomes true only in CloseWindow, which is reached only after the user confirms in
        /// Close_Click.
        /// </summary>
        public bool IsClickClose = false;
        Rect rcnormal;
        HwndSourceHook hook;
        HwndSource hWndSource;
        string apiErrMsg;
        /// <summary>
        /// One-shot delay timer: its Tick handler stops it before closing, so CloseWindow runs once
        /// per confirmation.
        /// </summary>
        DispatcherTimer CloseWindowTimer = new DispatcherTimer();
        /// <summary>
        /// Defaults to a single space, the same as the constructor's default argument.
        /// </summary>
        string Url = " ";

        /// <summary>
        /// The empty initial handler lets OnPropertyChanged invoke the event without a null check.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = new PropertyChangedEventHandler((sender, e) => { });
        #endregion

        #region 初始化界面
        public InteractiveFrameWindowForEdit(UserControl userControl, string title = "", string url = " ") {
            // Must run before the template or Content is used below.
            InitializeComponent();
            this.Title = title;
            //设置宽高
            var size = SizeCalculator.SetSizeByScreen(1100, 708, 1920);
            this.Width = size.Width;
            this.Height = size.Height;
            // The hosted control replaces the whole Content of the window.
            this.Content = userControl;
            this.DataContext = this;
            // Stored only so it can be sent when the window closes.
            this.Url = url;

            // 100 milliseconds between hiding and actually closing.
            CloseWindowTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);

            CloseWindowTimer.Tick += (s, e) => {
                CloseWindowTimer.Stop();
                this.CloseWindow();
            };

            this.Closed += new EventHandler(InteractiveFrameWindowForEdit_Closed);
        }

        private void InteractiveFrameWindowForEdit_Closed(object sender, EventArgs e) {


            // A null or empty url is sent as a single space, so CloseParentWin always gets a
            // non-empty argument.
            if (string.IsNullOrEmpty(Url)) {
                Url = " ";
            }
            MessageHub.Execute("CloseParentWin", Url);
           
        }

        private void FrameWin_Loaded(object sender, RoutedEventArgs e) {
            // The native handle exists by the time Loaded fires, so the hook can be added here.
            WindowInteropHelper helper = new WindowInteropHelper(this);
            hWndSource = HwndSource.FromHwnd(helper.Handle);
            hWndSource.AddHook(MainWindowProc);
            // On CloseAllWin this window closes whatever argument is passed, and the handler
            // returns true.
            MessageHub.Register( "CloseAllWin",  o => {
                this.Close();
                return true;
            });

            #region 新页面初始化为以前页面的大小

            // The template is applied by Loaded, so FindName can reach MainBd here. The template
            // must hold a Grid with that name, because "as" yields null otherwise. MainBd then
            // takes the Width and Height set in the constructor: for example, if SizeCalculator
            // returned 1000 by 644, the grid becomes 1000 by 644.
            Grid mainBD = this.Template.FindName("MainBd", this) as Grid;
            mainBD.Height = this.Height;
            mainBD.Width = this.Width;

            #endregion

        }
 
        public IntPtr MainWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled) {
            // A system restore command is turned into maximize, activate and focus. Handled stays
            // false, so default processing still runs.
            if (msg == Constant.WM_SYSCOMMAND) {
                if (wParam == new IntPtr(SysCommand.SC_RESTORE)) {
                    this.WindowState = System.Windows.WindowState.Maximized;
                    this.Activate();
                    this.Focus();
                }
            }
            return IntPtr.Zero;
        }

        public void ShowRestore() {
            // Show does not leave the minimized state, so that case is set back to Normal.
            this.Show();
            if (this.WindowState == System.Windows.WindowState.Minimized) {
                this.WindowState = System.Windows.WindowState.Normal;
            }
        }

        #endregion

        #region 关闭事件
        /// <summary>
        /// 关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Close_Click(object sender, RoutedEventArgs e) {
            // The confirmation dialog is scaled from the window width: 1100 wide gives 400 by 388.
            // A false result leaves the window untouched.
            if (MessageBoxWindowFixScale.DgShow(new Size(Width * 0.363636, Width * 0.363636 * 0.97), "确认关闭吗？", "", this, DialogMode.ComboButton, "取消", "确定", "")) {

                // Hidden now and closed by the timer about 100 ms later.
                this.Hide();
                CloseWindowTimer.Start();
            }
        }

        /// <summary>
        /// 真正关闭窗口事件
        /// </summary>
        private void CloseWindow() {
            // Depends on FrameWin_Loaded having assigned hWndSource. The hook is removed before
            // the handle is released.
            hWndSource.RemoveHook(MainWindowProc);
            IsClickClose = true;
            this.Close();
            // These toolbar messages go out after the window has closed.
            MessageHub.Execute("ShowToolBarH");
            MessageHub.Execute("ShowToolBarV");
        }
        #endregion

        #region 最大化事件
        /// <summary>
        /// 最大化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMaximize_Click(object sender, RoutedEventArgs e) {
            // Fills SystemParameters.WorkArea from the origin without changing WindowState.
            this.Left = 0;
            this.Top = 0;
            Rect _oRect = SystemParameters.WorkArea;
            this.Width = _oRect.Width;
            this.Height = _oRect.Height;

        }
        #endregion

        #region 窗口大小发生变化事件
        /// <summary>
        /// 窗口大小发生变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrameWin_SizeChanged(object sender, SizeChangedEventArgs e) {

        }
        #endregion

        #region 最小化事件
        /// <summary>
        /// 最小化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Minimize_Click(object sender, RoutedEventArgs e) {
            // Only minimizes; unlike in the tool frame window, no message is sent.
            this.WindowState = System.Windows.WindowState.Minimized;
        }

        #endregion

        #region 窗口状态发生改变事件
        /// <summary>
        /// 窗口状态发生改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrameWin_StateChanged(object sender, EventArgs e) {
        }
        #endregion

        #region 窗口可拖动

        /// <summary>
        /// 窗体拖动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Move_MouseMove(object sender, MouseEventArgs e) {
            // DragMove needs the left button held down. Exceptions are caught and discarded, so
            // the window does not move.
            if (e.LeftButton == MouseButtonState.Pressed)
                try {
                    DragMove();
                }
                catch (Exception ex) {

                }
        }
        #endregion

        #region 返回首页按钮responds事件
        /// <summary>
        /// 返回首页按钮responds事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_return_Click(object sender, RoutedEventArgs e) {
            // Only sends ReturnCasesHome; the window is left open.
            Rostrum.MessageHub.MessageHub.Execute("ReturnCasesHome");
        }
        #endregion

        #region 通知界面刷新
        public void OnPropertyChanged(string name) {
            // The name must equal a bound property's name for its binding to update.
            this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
