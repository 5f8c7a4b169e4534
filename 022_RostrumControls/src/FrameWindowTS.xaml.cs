/*
 * Shows a given UserControl as the entire content of a window with the given title, and also
 * copies that title into a static field that every instance shares.
 */
using System.Windows;
using System.Windows.Controls;

namespace Rostrum.Controls
{
    /// <summary>
    /// FrameWindowTS.xaml 的交互逻辑
    /// </summary>
    public partial class FrameWindowTS : Window
    {
        public bool IsClickClose = false;
        public FrameWindowTS(UserControl userControl, string title = "")
        {
            InitializeComponent();
            this.Title = title;
            FrameWindowTS.Titles = title;
            this.Content = userControl;
        }

        static string Titles = "";

        private void FrameWin_Loaded(object sender, RoutedEventArgs e)
        {
        }

        public void ShowRestore()
        {
            this.Show();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
