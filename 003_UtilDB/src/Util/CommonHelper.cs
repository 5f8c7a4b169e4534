/*
 * Provides WPF helpers: a user32 FindWindow import, a Unix-seconds timestamp converted to a chosen
 * type, and short toast-style notices. CreateMessage and CreateMessageV1 both lead into
 * ShowNotice. ShowNotice moves itself onto the UI dispatcher and builds a borderless, translucent
 * window with an optional image, title and text. It shows the window without blocking and closes
 * it after two seconds with a DispatcherTimer.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Util
{
    public static class CommonHelper
    {
        /// <summary>
        /// Returns the window handle as an int, with zero meaning no match. A null name matches any
        /// window.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int FindWindow(string className, string windowName);

        /// <summary>
        /// Seconds since 1970-01-01 UTC, as T (string, long ...).
        /// </summary>
        public static T GetTimeStamp<T>()
        {
            // The cast truncates fractional seconds, so 12.9 seconds counts as 12.
            long seconds = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
            // seconds is a long, so T must be a type Convert.ChangeType can produce from a long.
            // An int T throws OverflowException once the value exceeds int.MaxValue.
            return (T)Convert.ChangeType(seconds, typeof(T));
        }

        /// <summary>
        /// Shows msg as a short-lived notice over owner (else the screen centre); width 0 sizes it
        /// to the text.
        /// </summary>
        public static void CreateMessage(string msg, Window owner = null, int width = 0)
        {
            ShowNotice(null, msg, null, owner, width);
        }

        /// <summary>
        /// A notice with a title, a text and an image (pack URI, e.g.
        /// "/melnetor.util;component/Resources/yes.png").
        /// </summary>
        public static void CreateMessageV1(string title, string text, string imageUri, Window owner)
        {
            ShowNotice(title, text, imageUri, owner, 0);
        }

        private static void ShowNotice(string title, string text, string imageUri, Window owner, int width)
        {
            // With no WPF Application, the calling thread's own dispatcher is used, and
            // CheckAccess then passes.
            Dispatcher dispatcher = Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;
            if (!dispatcher.CheckAccess())
            {
                // Queues a call with the same arguments on the UI thread and returns at once, so
                // callers never wait for the notice.
                dispatcher.BeginInvoke(new Action(() => ShowNotice(title, text, imageUri, owner, width)));
                return;
            }
            var panel = new StackPanel { Margin = new Thickness(24, 16, 24, 16) };
            if (!string.IsNullOrEmpty(imageUri))
            {
                try
                {
                    panel.Children.Add(new Image { Source = new BitmapImage(new Uri(imageUri, UriKind.RelativeOrAbsolute)), Width = 48, Height = 48, Margin = new Thickness(0, 0, 0, 8) });
                }
                catch (Exception)
                {
                    // The image is decoration; the notice is shown without it.
                }
            }
            if (!string.IsNullOrEmpty(title))
                panel.Children.Add(new TextBlock { Text = title, FontSize = 18, Foreground = Brushes.White, HorizontalAlignment = HorizontalAlignment.Center });
            panel.Children.Add(new TextBlock { Text = text ?? "", FontSize = 15, Foreground = Brushes.White, TextWrapping = TextWrapping.Wrap, TextAlignment = TextAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center });

            // With no window chrome and a transparent background, only the rounded border, about
            // 80% opaque black, is visible. MaxWidth 600 makes long text wrap, and with a fixed
            // width only the height follows the content.
            var win = new Window
            {
                WindowStyle = WindowStyle.None,
                AllowsTransparency = true,
                Background = Brushes.Transparent,
                ShowInTaskbar = false,
                Topmost = true,
                SizeToContent = width > 0 ? SizeToContent.Height : SizeToContent.WidthAndHeight,
                MaxWidth = 600,
                Content = new Border { CornerRadius = new CornerRadius(6), Background = new SolidColorBrush(Color.FromArgb(0xCC, 0, 0, 0)), Child = panel },
            };
            if (width > 0)
                win.Width = width;
            // The owner is set only for a visible window, because WPF rejects an owner that has
            // never been shown.
            if (owner != null && owner.IsVisible)
            {
                win.Owner = owner;
                win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            else
            {
                win.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            // The timer belongs to this thread's dispatcher, so Tick runs on the UI thread.
            // Stopping the timer first keeps Tick from closing the window again.
            var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2) };
            timer.Tick += (s, e) => { timer.Stop(); win.Close(); };
            // Show, not ShowDialog, so the caller is not blocked. The timer starts after the
            // window appears, which gives about two seconds on screen.
            win.Show();
            timer.Start();
        }
    }
}
