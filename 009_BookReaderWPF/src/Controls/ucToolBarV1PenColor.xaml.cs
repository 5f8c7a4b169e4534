/*
 * Pen-colour popup sharing ucToolBarV1.VM. It sizes itself from a 172×100 base through SizeHepler
 * and stores the result in the VM.
 */
using System.Windows;
using System.Windows.Controls;

namespace BookReader.WPF.Controls
{
    /// <summary>
    /// ucToolBarV1PenColor.xaml 的交互逻辑
    /// </summary>
    public partial class ucToolBarV1PenColor : UserControl
    {
        public ucToolBarV1PenColor()
        {
            InitializeComponent();

            this.DataContext = ucToolBarV1.VM;

            var size = SizeHepler.SetSizeByScreen(172, 100);//改用系统分辨率
            this.Width = size.Width;
            this.Height = size.Height;

            // The recorded size is whatever SizeHepler returned, overriding any size set in the
            // XAML for this control.
            ucToolBarV1.VM.HeighDoubleColor = this.Height;
            ucToolBarV1.VM.WidthDoubleColor = this.Width;
        }
    }
}
