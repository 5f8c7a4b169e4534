/*
 * Code-behind that builds the XAML layout. The cancel and confirm click handlers have empty
 * bodies, so clicks cause no action in this class.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;
using System.Windows.Controls;

namespace Student
{
    /// <summary>
    /// ucAuthorize.xaml 的交互逻辑
    /// </summary>
    public partial class ucAuthorize : UserControl
    {
        public ucAuthorize()
        {
            InitializeComponent();
        }

        private void btnCancelClick(object sender, RoutedEventArgs e)
        {
        }

        private void btnYesClick(object sender, RoutedEventArgs e)
        {
        }
    }
}
