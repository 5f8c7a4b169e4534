/*
 * Each call builds a new borderless, transparent, topmost window holding the message in a Border
 * styled from ToastOptions. It centres the window horizontally on the primary work area, places it
 * vertically by Location, and closes it with a DispatcherTimer after options.Time milliseconds.
 * Click and Closed callbacks receive the window as sender. The window and the DispatcherTimer
 * belong to the calling thread's dispatcher, so Show must be called from the UI thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Rostrum.Controls
{
    /// <summary>
    /// Where a toast appears on the primary work area.
    /// </summary>
    public enum ToastLocation
    {
        /// <summary>
        /// Default, and any value other than BottomCenter, centres the toast vertically.
        /// </summary>
        Default,
        BottomCenter,
    }

    public enum ToastIcons
    {
        None,
    }

    /// <summary>
    /// Short notice in a borderless topmost window that closes itself after options.Time ms.
    /// </summary>
    public class Toast
    {
        public static void Show(string msg, ToastOptions options)
        {
            // A null options argument is replaced by defaults, so callers may pass null.
            options = options ?? new ToastOptions();
            var text = new TextBlock
            {
                Text = msg,
                Foreground = options.Foreground,
                FontStyle = options.FontStyle,
                FontStretch = options.FontStretch,
                FontSize = options.FontSize,
                FontFamily = options.FontFamily,
                FontWeight = options.FontWeight,
                TextWrapping = TextWrapping.Wrap,
                VerticalAlignment = options.VerticalContentAlignment,
                HorizontalAlignment = options.HorizontalContentAlignment,
            };
            var window = new Window
            {
                WindowStyle = WindowStyle.None,
                AllowsTransparency = true,
                Background = System.Windows.Media.Brushes.Transparent,
                ShowInTaskbar = false,
                Topmost = true,
                ResizeMode = ResizeMode.NoResize,
                Width = options.Width,
                Height = options.Height,
                Content = new Border
                {
                    Background = options.Background,
                    BorderBrush = options.BorderBrush,
                    BorderThickness = options.BorderThickness,
                    CornerRadius = options.CornerRadius,
                    Padding = new Thickness(10, 0, 10, 0),
                    Child = text,
                },
            };
            Rect area = SystemParameters.WorkArea;
            // Example: a work area 1920 wide at Left 0 and a toast 300 wide give Left = (1920 -
            // 300) / 2 = 810.
            window.Left = area.Left + (area.Width - options.Width) / 2;
            // Example: with the work area's bottom at 1040 and Height 60, BottomCenter puts Top at
            // 1040 - 60 - 60 = 920.
            window.Top = options.Location == ToastLocation.BottomCenter
                ? area.Bottom - options.Height - 60
                : area.Top + (area.Height - options.Height) / 2;
            // A click only invokes the callback; the toast closes only when the timer fires.
            window.MouseLeftButtonUp += (s, e) => options.Click?.Invoke(window, EventArgs.Empty);
            window.Closed += (s, e) => options.Closed?.Invoke(window, EventArgs.Empty);
            var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(options.Time) };
            // The timer is stopped before closing, so it fires exactly once per toast.
            timer.Tick += (s, e) => { timer.Stop(); window.Close(); };
            window.Show();
            timer.Start();
        }
    }
}
