using System.Windows;
namespace Rostrum.Controls
{
    /// <summary>
    /// Interaction logic for BrowserWindow.xaml
    /// </summary>
    public partial class BrowserWindow : Window
    {
        /// <summary>
        /// Window with no code-behind beyond loading its XAML.
        /// </summary>
        public BrowserWindow()
        {
            InitializeComponent();
        }
    }
}
