/*
 * Hide popup sharing ucToolBarV1.VM. It takes a 201×89 base size through SizeHepler and publishes
 * its final width and height to the VM.
 */
using System.Windows;
using System.Windows.Controls;

namespace BookReader.WPF.Controls
{
    /// <summary>
    /// ucToolBarV1Hide.xaml 的交互逻辑
    /// </summary>
    public partial class ucToolBarV1Hide : UserControl
    {
        public ucToolBarV1Hide()
        {
            InitializeComponent();

            this.DataContext = ucToolBarV1.VM;

            var size = SizeHepler.SetSizeByScreen(201, 89);//改用系统分辨率
            this.Width = size.Width;
            this.Height = size.Height;

            // These values come from the computed size, not the XAML, so the VM sees the
            // screen-adjusted dimensions.
            ucToolBarV1.VM.HeighDoubleHide = this.Height;
            ucToolBarV1.VM.WidthDoubleHide = this.Width;
        }
    }
}
