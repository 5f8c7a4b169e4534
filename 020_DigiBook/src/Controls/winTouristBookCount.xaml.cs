using System.Windows;

namespace DigiBook.Controls
{
    /// <summary>
    /// Guest reading quota: shows the reads left; ok is true when the guest goes on reading.
    /// </summary>
    public partial class winTouristBookCount : Window
    {
        public bool ok;

        public winTouristBookCount()
        {
            InitializeComponent();
        }

        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            ok = true;
            Close();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
