using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Rostrum.MessageHub;

namespace Rostrum.Controls
{
    /// <summary>
    /// Window hosting a page module (forgot password, agreements, previews, profile completion).
    /// Port of the student client's FrameWindow; the third argument is the page url, announced with
    /// "CloseParentWin" when the window closes.
    /// </summary>
    public partial class FrameWindow : Window
    {
        public bool IsClickClose;
        private Rect rcnormal;
        private HwndSource hWndSource;
        private string Url;
        /// <summary>
        /// Used by ShowRestore. It starts as Maximized and becomes Normal only in btnNormal_Click.
        /// </summary>
        private WindowState lastWindowState = WindowState.Maximized;

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, ShowWindowCommands nCmdShow);

        private enum ShowWindowCommands : int
        {
            Restore = 9,
        }

        /// <summary>
        /// Hosts the given control in MainGrid. The window is sized to the full work-area width,
        /// with height at the 0.541666 ratio of the main window.
        /// </summary>
        public FrameWindow(UserControl userControl, string title = "", string url = "")
        {
            InitializeComponent();
            Title = title;
            Url = url;
            MainGrid.Children.Add(userControl);
            Rect rc = SystemParameters.WorkArea;
            this.Width = rc.Width;
            this.Height = this.Width * 0.541666;
            rcnormal = new Rect(0, 0, Width, Height);
            Closed += (s, e) =>
            {
                if (!string.IsNullOrEmpty(Url))
                    MessageHub.MessageHub.Execute("CloseParentWin", Url);
            };
        }

        /// <summary>
        /// The hook can only be added once the window has a handle. Each window closes itself on the
        /// "CloseAllWin" message.
        /// </summary>
        private void FrameWin_Loaded(object sender, RoutedEventArgs e)
        {
            hWndSource = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            hWndSource.AddHook(MainWindowProc);
            MessageHub.MessageHub.Register("CloseAllWin", o =>
            {
                Close();
                return true;
            });
        }

        /// <summary>
        /// A system restore command (SC_RESTORE) is turned into a maximize and the window is brought
        /// forward; default processing still runs afterwards.
        /// </summary>
        public IntPtr MainWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == Constant.WM_SYSCOMMAND && wParam == (IntPtr)SysCommand.SC_RESTORE)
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
            ShowWindow(new WindowInteropHelper(this).Handle, ShowWindowCommands.Restore);
            WindowState = lastWindowState;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            hWndSource?.RemoveHook(MainWindowProc);
            IsClickClose = true;
            Close();
        }

        private void btnMaximize_Click(object sender, RoutedEventArgs e)
        {
            Left = 0;
            Top = 0;
            Rect rc = SystemParameters.WorkArea;
            this.Width = rc.Width;
            this.Height = this.Width * 0.541666;
            lastWindowState = WindowState.Maximized;
        }

        private void btnNormal_Click(object sender, RoutedEventArgs e)
        {
            this.Width = rcnormal.Width;
            this.Height = rcnormal.Height;
            ((Button)this.Template.FindName("btnMaximize", this)).Visibility = Visibility.Visible;
            ((Button)this.Template.FindName("btnNormal", this)).Visibility = Visibility.Collapsed;
            lastWindowState = WindowState.Normal;
        }

        private void Minimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// DragMove throws unless the left button is still down when it runs; that is ignored.
        /// </summary>
        private void Move_MouseMove(object sender, MouseEventArgs e)
        {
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
    }
}
