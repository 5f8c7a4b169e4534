/*
 * Code-behind for the resource-center item detail control; it only builds its XAML content and has
 * no logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace BookReader.WPF.Controls
{
    /// <summary>
    /// ucResourceCenterItemDetail.xaml 的交互逻辑
    /// </summary>
    public partial class ucResourceCenterItemDetail : UserControl
    {
        public ucResourceCenterItemDetail()
        {
            InitializeComponent();
        }

    }
}
