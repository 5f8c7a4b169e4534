/*
 * Eraser popup bound to the toolbar's shared view model. It sizes itself from a 172×85 base
 * through SizeHepler and writes the resulting size back into that VM.
 */
using System.Windows;
using System.Windows.Controls;

namespace BookReader.WPF.Controls
{
    /// <summary>
    /// ucToolBarV1Eraser.xaml 的交互逻辑
    /// </summary>
    public partial class ucToolBarV1Eraser : UserControl
    {
        public ucToolBarV1Eraser()
        {
            InitializeComponent();

            // This reads the static at construction time, so it shares state only with a toolbar
            // built earlier.
            this.DataContext = ucToolBarV1.VM;

            var size =SizeHepler.SetSizeByScreen(172, 85);//改用系统分辨率
            this.Width = size.Width;
            this.Height = size.Height;

            ucToolBarV1.VM.HeighDoubleEraser = this.Height;
            ucToolBarV1.VM.WidthDoubleEraser = this.Width;
        }
    }
}
