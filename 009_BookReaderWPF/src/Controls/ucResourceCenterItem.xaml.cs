/*
 * Code-behind for a resource-center item control. Its only logic stops preview double-clicks on a
 * button from travelling further.
 */
using NLog;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BookReader.WPF.Controls
{
    /// <summary>
    /// ucResourceCenterItem.xaml 的交互逻辑
    /// </summary>
    public partial class ucResourceCenterItem : UserControl
    {
        public ucResourceCenterItem()
        {
            InitializeComponent();
        }

        private void Button_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Marking the tunnelling preview event handled ends its routing, so elements along the
            // route never process this double-click.
            e.Handled = true;
        }
    }
}
