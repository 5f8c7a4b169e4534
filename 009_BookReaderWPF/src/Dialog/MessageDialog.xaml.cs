/*
 * Shows a modal message window whose close and confirm buttons both just close it. The user can
 * drag the window by pressing anywhere on it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BookReader.WPF.Dialog
{
    /// <summary>
    /// MessageDialog.xaml 的交互逻辑
    /// </summary>
    public partial class MessageDialog : Window
    {
        /// <summary>
        /// The constructor is private, so instances come only from the static Show.
        /// </summary>
        private MessageDialog()
        {
            InitializeComponent();
        }

        public static void Show(string Message)
        {
            MessageDialog md = new MessageDialog();
            md.Message.Text = Message;
            // ShowDialog blocks the caller until the user closes the window.
            md.ShowDialog();
        }

        private void close_btnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Confirm returns no separate result; it closes the window just as the close button does.
        /// </summary>
        private void Confirm_btnClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be dragged by pressing the left button anywhere on it.
            if (e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Pressed)
                this.DragMove();
        }
    }
}
