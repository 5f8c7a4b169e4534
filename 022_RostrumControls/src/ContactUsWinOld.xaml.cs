/*
 * Shows a simple contact window, kept to one open copy through the static Instance field and
 * closed by its button.
 */
using System.Windows;
using System.Windows.Controls;

namespace Rostrum.Controls
{
    /// <summary>
    /// ContactUsWinOld.xaml 的交互逻辑
    /// </summary>
    public partial class ContactUsWinOld : Window
    {
        /// <summary>
        /// Set by ShowWindow and reset to null on Closed, so a closed window is never shown again.
        /// </summary>
        public static ContactUsWinOld Instance;

        public static void ShowWindow()
        {
            if (Instance == null)
            {
                Instance = new ContactUsWinOld();

                Instance.Closed += (s, e) =>
                {
                    Instance = null;
                };
            }
            else
            {
                Instance.WindowState = WindowState.Normal;
            }
            Instance.Focus();
            Instance.Show();
        }
        public ContactUsWinOld()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
