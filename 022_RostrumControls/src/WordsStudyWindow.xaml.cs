/*
 * Shows a given user control inside this window, sized from the screen. On closing, by any route,
 * it sends "CloseParentWin" through MessageHub with the stored URL. Buttons close or minimize the
 * window, and dragging with the left mouse button moves it.
 */
#region

using System;
using System.Windows;
using System.Windows.Input;
using Rostrum.MessageHub;
using Rostrum.Util;

#endregion

namespace Rostrum.Controls
{
    /// <summary>
    ///     WordsStudyWindow.xaml 的交互逻辑
    /// </summary>
    public partial class WordsStudyWindow
    {
        private string Url = "";

        public WordsStudyWindow(System.Windows.Controls.UserControl userControl, string url = "")
        {
            InitializeComponent();
            // Width and Height hold the XAML values only after InitializeComponent, so this call
            // must come after it.
            var size = SizeCalculator.SetSizeByScreen(Width, Height, 1920);

            Width = size.Width;
            Height = size.Height;

            MainGrid.Children.Add(userControl);

            // Subscribing here means the close button and every other way of closing send the
            // notification.
            Closed += WordsStudyWindow_Closed;

            Url = url;
        }

        /// <summary>
        /// 窗体关闭后通知父页面
        /// </summary>
        private void WordsStudyWindow_Closed(object sender, EventArgs e)
        {
            // A null or empty URL becomes a single space, so the message always carries a
            // non-empty string.
            if (string.IsNullOrEmpty(Url))
            {
                Url = " ";
            }

            MessageHub.MessageHub.Execute("CloseParentWin", Url);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }


        private void Minimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }


        private void Move_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                try
                {
                    // DragMove throws if the left button is already released. The empty catch then
                    // skips the move.
                    DragMove();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
