/*
 * Hosts a passed-in user control inside a frame window that is as wide as the screen work area and
 * has its own maximize, normal, minimize, close, drag and settings controls. The constructor sets
 * the first size and keeps it in rcnormal. On load, a Win32 message hook is attached and a
 * CloseAllWin subscription is registered. The hook turns a system restore command into a maximized
 * state, ShowRestore shows the window again in lastWindowState, and the close button removes the
 * hook before closing.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;

namespace Student
{
    /// <summary>
    /// FrameWindow.xaml 的交互逻辑
    /// </summary>
    public partial class FrameWindow : Window
    {
        /// <summary>
        /// Set just before Close in the close button handler, so it is already true while closing
        /// runs; the CloseAllWin path closes without setting it.
        /// </summary>
        public bool IsClickClose;
        private Rect rcnormal;
        private HwndSourceHook hook;
        private HwndSource hWndSource;
        private string apiErrMsg;
        /// <summary>
        /// Starts as Maximized; only btnNormal_Click changes it (to Normal), and ShowRestore
        /// applies it again.
        /// </summary>
        private WindowState lastWindowState = WindowState.Maximized;

        /// <summary>
        /// Win32 SC_RESTORE system command value, compared with wParam of WM_SYSCOMMAND in the
        /// hook.
        /// </summary>
        private const int SC_RESTORE = 0xF120;

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, ShowWindowCommands nCmdShow);

        private enum ShowWindowCommands : int
        {
            Restore = 9,
        }

        /// <summary>
        /// Height follows width by a fixed factor, so a 1920-wide work area gives about 1920 by
        /// 1040. That size is kept in rcnormal for btnNormal_Click.
        /// </summary>
        public FrameWindow(UserControl userControl, string title = "")
        {
            InitializeComponent();
            Title = title;
            MainGrid.Children.Add(userControl);
            Rect rc = System.Windows.SystemParameters.WorkArea;
            this.Width = rc.Width;
            this.Height = this.Width * 0.541666;
            rcnormal = new Rect(0, 0, Width, Height);
        }

        private void FrameWin_Loaded(object sender, RoutedEventArgs e)
        {
            // The window handle exists only once the window is loaded, so the hook is attached
            // here and not in the constructor.
            WindowInteropHelper helper = new WindowInteropHelper(this);
            hWndSource = HwndSource.FromHwnd(helper.Handle);
            hWndSource.AddHook(MainWindowProc);
            // Any publisher of CloseAllWin closes this window; the handler returns true after
            // Close.
            MessageHub.MessageHub.Register("CloseAllWin", o =>
            {
                Close();
                return true;
            });
        }

        /// <summary>
        /// Runs for every message to the window. For SC_RESTORE it forces Maximized, activates and
        /// focuses. In every case it leaves handled false and returns zero, so normal processing
        /// still happens.
        /// </summary>
        public IntPtr MainWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            //系统还原时最大化显示
            if (msg == MessageHub.Constant.WM_SYSCOMMAND && wParam == (IntPtr)SC_RESTORE)
            {
                WindowState = WindowState.Maximized;
                Activate();
                this.Focus();
            }
            return IntPtr.Zero;
        }

        public void ShowRestore()
        {
            Show();
            // The Win32 restore brings back a minimized window before the saved WPF state is
            // applied.
            ShowWindow(new WindowInteropHelper(this).Handle, ShowWindowCommands.Restore);
            WindowState = lastWindowState;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            // The hook is removed first so a restore command cannot maximize the window again
            // while it closes.
            hWndSource.RemoveHook(MainWindowProc);
            IsClickClose = true;
            Close();
        }

        private void btnMaximize_Click(object sender, RoutedEventArgs e)
        {
            // Moves to the work-area origin and repeats the constructor's width and ratio sizing;
            // WindowState itself is left as it is.
            Left = 0;
            Top = 0;
            Rect rc = System.Windows.SystemParameters.WorkArea;
            this.Width = rc.Width;
            this.Height = this.Width * 0.541666;
        }

        private void btnNormal_Click(object sender, RoutedEventArgs e)
        {
            // Only rcnormal's size is used, so the position stays where it is; the template's
            // maximize and normal buttons then swap visibility.
            this.Width = rcnormal.Width;
            this.Height = rcnormal.Height;
            ((Button)this.Template.FindName("btnMaximize", this)).Visibility = Visibility.Visible;
            ((Button)this.Template.FindName("btnNormal", this)).Visibility = Visibility.Collapsed;
            lastWindowState = WindowState.Normal;
        }

        private void FrameWin_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        private void Minimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void btnSetting_Click(object sender, RoutedEventArgs e)
        {
            ((Popup)this.Template.FindName("settingMenuPopup", this)).IsOpen = true;
        }

        private void btnAbout_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnReStart_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnAdvice_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnContactUs_Click(object sender, RoutedEventArgs e)
        {
        }

        private void FrameWin_StateChanged(object sender, EventArgs e)
        {
        }

        private void Move_MouseMove(object sender, MouseEventArgs e)
        {
            // DragMove throws InvalidOperationException when the left button is not down at call
            // time; the check and the empty catch stop a drag from raising it.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                try
                {
                    DragMove();
                }
                catch (Exception)
                {
                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The contact window is modal and owned by this window, so it stays above it and
            // blocks it until closed.
            ContactUsNewWin newWin = new ContactUsNewWin();
            newWin.Owner = this;
            newWin.ShowDialog();
        }
    }
}
