/*
 * Loads the control's XAML markup; all of its content and look are defined there.
 */
using System.Windows;
using System.Windows.Controls;

namespace BookReader.WPF.Controls
{
    /// <summary>
    /// ucProgressbar.xaml 的交互逻辑
    /// </summary>
    public partial class ucProgressBar : UserControl
    {
        public ucProgressBar()
        {
            InitializeComponent();

        }
    }
}
