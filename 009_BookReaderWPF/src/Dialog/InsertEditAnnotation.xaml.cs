/*
 * A dialog for either adding or editing an annotation. Built without an AnnotInfo, it collects
 * text for a new annotation at the given page index and coordinates and reports it through
 * OnInsertAnnotation. Built with one, it preloads that text and on save writes the new text into
 * the same object and reports it through OnEditAnnotation. Its size is scaled from a 1280×768
 * layout to the primary screen width, and a counter shows how many of 1000 characters remain.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BookCore.Entity;
using BookUI.WPF.Controls;
using Util;

namespace BookReader.WPF.Dialog
{
    /// <summary>
    /// InsertAnnotationV1.xaml 的交互逻辑
    /// </summary>
    public partial class InsertAnnotation : UserControl, DialogControl
    {

        private int pageIndex = 0;
        private int cX = 0;
        private int cY = 0;

        #region 新增，修改批注委托事件定义
  
        public delegate void InsertAnnotationDelegate(int pageindex, int cX, int cY, string content);//批注代理
        public InsertAnnotationDelegate OnInsertAnnotation = null;


        public delegate void EditAnnotationDelegate(AnnotInfo ai);//修改批注
        public EditAnnotationDelegate OnEditAnnotation = null;

        private AnnotInfo aiModel;  //批注信息实体

        #endregion

        /// <summary>
        /// ai defaults to null, which selects insert mode; its text is loaded later, in the Loaded
        /// handler.
        /// </summary>
        public InsertAnnotation( int pageindex, int cX, int cY,AnnotInfo ai =null)
        {
            pageIndex = pageindex;
            this.cX = cX;
            this.cY = cY;
            InitializeComponent();
            Size size = SetSizeByScreen(1280, 768);
            this.Width = size.Width;
            this.Height = size.Height;
            this.aiModel = ai;

            this.Loaded += InsertAnnotation_Loaded;
        }

        private void InsertAnnotation_Loaded( object sender, RoutedEventArgs e )
        {
            // In edit mode the existing text is shown and the button is relabelled to save.
            if (this.aiModel!=null)
            {
                this.content.Text = aiModel.Text;
                this.btnSave.Content = "保存";
            }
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
            // Blank or whitespace-only text shows a message and leaves the dialog open.
            if (string.IsNullOrWhiteSpace(this.content.Text))
            {
                CommonHelper.CreateMessage("请输入批注");
                return;
            }else
            {
                //新增批注
                if (this.aiModel == null)
                    OnInsertAnnotation?.Invoke(pageIndex, cX, cY, this.content.Text);
                //修改批注
                else
                {
                    // The caller's AnnotInfo is changed in place before being handed back.
                    aiModel.Text = this.content.Text;
                    OnEditAnnotation?.Invoke(aiModel);
                }
                   
            }
            Close();
        }

        private void Close_btnClick( object sender, RoutedEventArgs e )
        {
            // In edit mode cancelling still raises OnEditAnnotation, with the object's text left
            // as it was when the dialog opened.
            if (this.aiModel != null)
            {
                OnEditAnnotation?.Invoke(aiModel);
            }
            Close();
        }

        private void TextBox_TextChanged( object sender, TextChangedEventArgs e )
        {
            var tbox = sender as TextBox;
            // tag is null-checked so the handler does nothing while that element is unset; line
            // breaks are not counted, so ten visible characters plus one line break show "990/".
            if (tag!=null)
              tag.Text = (1000 - tbox.Text.Replace("\r\n", "").Length).ToString() + "/";

        }

        /// <summary>
        /// Same scaling as the edit dialog: a 1920-wide screen yields 1280 by 768.
        /// </summary>
        public Size SetSizeByScreen(double targetWidth, double targetHeight)
        {
            //参考分辨率：1920*1080 Size:16:9
            double scale = targetWidth / 1920;//得到目标宽度占参考宽度的百分比
            double targetScale = targetHeight / targetWidth;//得到目标分辨率的Size

            double width = SystemParameters.PrimaryScreenWidth * scale;//根据百分比得到实际显示宽度
            double Height = width * targetScale;//根据size比例和宽度得到实际高度
            return new Size { Width = width, Height = Height };
        }

    }
}
