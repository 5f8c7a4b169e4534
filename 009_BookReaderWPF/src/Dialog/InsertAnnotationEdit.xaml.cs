/*
 * A dialog sized to the screen that shows an existing annotation's text and lets the user zoom it
 * between 24 and 72 points in steps of 6. Clicking the confirm text block passes the AnnotInfo
 * given to the constructor to OnInsertAnnotation and then closes; Close hides the control and
 * empties the text box.
 */
using BookUI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BookReader.WPF.Dialog
{
    /// <summary>
    /// InsertAnnotationEdit.xaml 的交互逻辑
    /// </summary>
    public partial class InsertAnnotationEdit : UserControl, DialogControl
    {
        private int pageIndex = 0;
        private int cX = 0;
        private int cY = 0;

        public delegate void InsertAnnotationEditDelegate( BookCore.Entity.AnnotInfo annotInfo);//批注代理
        public InsertAnnotationEditDelegate OnInsertAnnotation = null;
        /// <summary>
        /// Held as given, and this same object is what TextBlock_PreviewMouseLeftButtonDown passes
        /// to OnInsertAnnotation.
        /// </summary>
        public BookCore.Entity.AnnotInfo annotInfoModel;//批注实体


        public InsertAnnotationEdit( BookCore.Entity.AnnotInfo annotInfo )
        {
            annotInfoModel = annotInfo;

            InitializeComponent();
            // Sized from a 1280×768 layout meant for a 1920-wide screen, scaled to the actual
            // primary screen.
            Size size = SetSizeByScreen(1280, 768);
            this.Width = size.Width;
            this.Height = size.Height;
            this.content.Text = annotInfo.Text;
        }

        public void Show()
        {
            this.Visibility = Visibility.Visible;
        }

        public void Close()
        {
            this.Visibility = Visibility.Collapsed;
            ClearData();
        }

        public void ClearData()
        {
            this.content.Text = "";
        }

        private void ImageButton_Click( object sender, RoutedEventArgs e )
        {
            Close();
        }

        private void Close_btnClick( object sender, RoutedEventArgs e )
        {
            Close();
        }

        private void TextBox_TextChanged( object sender, TextChangedEventArgs e )
        {
           
        }

        /// <summary>
        /// Width scales with the primary screen width and height keeps the target ratio: for
        /// 1280×768 the scale is 1280/1920 and the ratio 0.6, so a 1920-wide screen gives 1280 by
        /// 768 and a 1366-wide screen about 910.7 by 546.4.
        /// </summary>
        public Size SetSizeByScreen( double targetWidth, double targetHeight )
        {
            //参考分辨率：1920*1080 Size:16:9
            double scale = targetWidth / 1920;//得到目标宽度占参考宽度的百分比
            double targetScale = targetHeight / targetWidth;//得到目标分辨率的Size

            double width = SystemParameters.PrimaryScreenWidth * scale;//根据百分比得到实际显示宽度
            double Height = width * targetScale;//根据size比例和宽度得到实际高度
            return new Size { Width = width, Height = Height };
        }

        private void btnZoomIN_Click( object sender, RoutedEventArgs e )
        {
            this.btnZoomOut.IsEnabled = true;
            // At 72 the button is disabled without a size change; otherwise the size grows by 6
            // and the label shows it relative to 24, e.g. 30 gives 125% and 72 gives 300%.
            if ( this.content.FontSize == 72 )
            {
                this.btnZoomIN.IsEnabled = false;
            }
            else
            {

                this.content.FontSize += 6;
                double num = this.content.FontSize / 24 * 100;
                this.persentTxt.Text = num.ToString () + "%";

                if ( this.content.FontSize == 72 )
                {
                    this.btnZoomIN.IsEnabled = false;
                }
            }

        }

        private void btnZoomOut_Click( object sender, RoutedEventArgs e )
        {
            this.btnZoomIN.IsEnabled = true;
            // Mirror of zooming in: steps down by 6 to the floor of 24, where the label reads 100%
            // and this button is disabled.
            if ( this.content.FontSize == 24 )
            {
                this.btnZoomOut.IsEnabled = false;
            }
            else
            {
                this.content.FontSize -= 6;
                double num = this.content.FontSize / 24 * 100;
                this.persentTxt.Text = num.ToString () + "%";

                if ( this.content.FontSize == 24 )
                {
                    this.btnZoomOut.IsEnabled = false;
                }
            }

        }

        private void TextBlock_PreviewMouseLeftButtonDown( object sender, MouseButtonEventArgs e )
        {
            // The handler is null-checked, so with none attached the click only closes the dialog.
            this.OnInsertAnnotation?.Invoke ( this.annotInfoModel );
            this.Close ();
        }
    }
}
