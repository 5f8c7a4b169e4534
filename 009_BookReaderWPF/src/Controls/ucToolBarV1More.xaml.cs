/*
 * "More" popup bound to the toolbar's static view model. It is sized from a 263×89 base via
 * SizeHepler and records that size in the VM.
 */
using System.Windows;
using System.Windows.Controls;

namespace BookReader.WPF.Controls
{
    /// <summary>
    /// ucToolBarV1More.xaml 的交互逻辑
    /// </summary>
    public partial class ucToolBarV1More : UserControl
    {
        public ucToolBarV1More()
        {
            InitializeComponent();
            // If a toolbar is constructed after this control, VM is replaced and this control
            // keeps the old instance.
            this.DataContext = ucToolBarV1.VM;

            var size = SizeHepler.SetSizeByScreen(263, 89);//改用系统分辨率
            this.Width = size.Width;
            this.Height = size.Height;

            ucToolBarV1.VM.HeighDoubleMore = this.Height;
            ucToolBarV1.VM.WidthDoubleMore = this.Width;
        }
    }
}
