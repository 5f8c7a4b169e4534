/*
 * Static WPF helpers: decodes image bytes into a frozen BitmapImage, reads a window's native
 * handle, adds the tool-window style through user32 so a window leaves Alt+Tab, and shows a toast
 * that closes itself. The handle-based methods need the native window to exist; before that
 * WindowInteropHelper.Handle is IntPtr.Zero.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Rostrum.Util.wins;

namespace Rostrum.Util
{
    public class CommonHelper
    {
        /// <summary>
        /// The open out-of-service box, if any.
        /// </summary>
        public static MsgBoxWin msgBoxWin;

        /// <summary>
        /// Index of the extended window style for GetWindowLong/SetWindowLong, and the style bit
        /// that marks a tool window.
        /// </summary>
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_TOOLWINDOW = 0x00000080;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Frozen image from encoded image bytes (PNG, JPEG...), usable from any thread.
        /// </summary>
        public static BitmapImage BytesToBitmapImage(byte[] bytes)
        {
            BitmapImage image = new BitmapImage();
            using (var stream = new MemoryStream(bytes))
            {
                image.BeginInit();
                // OnLoad decodes everything during EndInit, so the stream may be disposed when the
                // using block ends.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
            }
            // Freezing makes the image read-only so it can be handed to another thread; it must
            // follow EndInit.
            image.Freeze();
            return image;
        }

        public static IntPtr GetCurrenthWnd(Window window)
        {
            return new WindowInteropHelper(window).Handle;
        }

        /// <summary>
        /// Keeps the window out of the Alt+Tab list (tool-window style).
        /// </summary>
        public static void HideAltTab(Window window)
        {
            IntPtr hWnd = new WindowInteropHelper(window).Handle;
            // ORs the bit into the current extended style so the other style bits are kept.
            SetWindowLong(hWnd, GWL_EXSTYLE, GetWindowLong(hWnd, GWL_EXSTYLE) | WS_EX_TOOLWINDOW);
        }

        /// <summary>
        /// Short note at the bottom of the screen that closes itself after two seconds.
        /// </summary>
        public static void CreateMessageT(string msg)
        {
            Window note = new Window
            {
                WindowStyle = WindowStyle.None,
                AllowsTransparency = true,
                Background = Brushes.Transparent,
                ShowInTaskbar = false,
                Topmost = true,
                SizeToContent = SizeToContent.WidthAndHeight,
                Content = new Border
                {
                    Background = new SolidColorBrush(Color.FromArgb(0xCC, 0x2E, 0x29, 0x29)),
                    CornerRadius = new CornerRadius(5),
                    Padding = new Thickness(16, 10, 16, 10),
                    Child = new TextBlock { Text = msg, Foreground = Brushes.White, FontSize = 14 }
                }
            };
            // The size is known only after layout, so the note is placed on Loaded: centred across
            // the work area and 60 pixels above its bottom.
            note.Loaded += (s, e) =>
            {
                note.Left = (SystemParameters.WorkArea.Width - note.ActualWidth) / 2;
                note.Top = SystemParameters.WorkArea.Height - note.ActualHeight - 60;
            };
            // The timer ticks on the calling thread's dispatcher; Tick stops it first so the note
            // is closed only once.
            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2) };
            timer.Tick += (s, e) => { timer.Stop(); note.Close(); };
            note.Show();
            timer.Start();
        }
    }
}
