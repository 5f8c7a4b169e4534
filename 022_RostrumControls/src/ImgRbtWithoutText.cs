using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;


namespace Rostrum.Controls
{
    /// <summary>
    /// 下面带文字的图片
    /// </summary>
    public class ImgRbtWithoutText : RadioButton
    {
        #region DependencyProperty
        /// <summary>
        /// RadioButton, so buttons sharing a parent or GroupName uncheck each other. Everything
        /// visible comes from the default style's template; this class only declares the values
        /// that template binds to.
        /// </summary>
        public static readonly DependencyProperty TxtMarginProperty =
            DependencyProperty.Register("TxtMargin", typeof(Thickness), typeof(ImgRbtWithoutText),
                new FrameworkPropertyMetadata(new Thickness(0, 0, 0, 0), FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(ImgRbtWithoutText),
                new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Image width and height default to 0 here, where ImageButton defaults them to 30.
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty =
            DependencyProperty.Register("ImageWidth", typeof(double), typeof(ImgRbtWithoutText),
                new FrameworkPropertyMetadata(0.0D, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ImageHeightProperty =
            DependencyProperty.Register("ImageHeight", typeof(double), typeof(ImgRbtWithoutText),
                new FrameworkPropertyMetadata(0.0D, FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty NormalImagePathProperty =
            DependencyProperty.Register("NormalImagePath", typeof(string), typeof(ImgRbtWithoutText),
                new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty HoverImagePathProperty =
            DependencyProperty.Register("HoverImagePath", typeof(string), typeof(ImgRbtWithoutText),
                new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty PressImagePathProperty =
            DependencyProperty.Register("PressImagePath", typeof(string), typeof(ImgRbtWithoutText),
                new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Image path values default to an empty string, not null.
        /// </summary>
        public static readonly DependencyProperty CheckImagePathProperty =
            DependencyProperty.Register("CheckImagePath", typeof(string), typeof(ImgRbtWithoutText),
                new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty DisableImagePathProperty =
            DependencyProperty.Register("DisableImagePath", typeof(string), typeof(ImgRbtWithoutText),
                new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty BorderVisibilityProperty =
            DependencyProperty.Register("BorderVisibility", typeof(Visibility), typeof(ImgRbtWithoutText),
                new FrameworkPropertyMetadata(Visibility.Hidden, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Uniform: when bound to an Image, it keeps the aspect ratio inside the given width and
        /// height.
        /// </summary>
        public static readonly DependencyProperty ImgStretchProperty =
            DependencyProperty.Register("ImgStretch", typeof(Stretch), typeof(ImgRbtWithoutText),
                new FrameworkPropertyMetadata(Stretch.Uniform, FrameworkPropertyMetadataOptions.AffectsRender));
        #endregion

        #region DependencyProperty
        /// <summary>
        /// Only a flag for the template; no code here reads it.
        /// </summary>
        public static readonly DependencyProperty HasSubMenuProperty =
           DependencyProperty.Register("HasSubMenu", typeof(bool), typeof(ImgRbtWithoutText),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
        #endregion

        #region Properties
        public Thickness TxtMargin
        {
            get { return (Thickness)GetValue(TxtMarginProperty); }
            set { SetValue(TxtMarginProperty, value); }
        }
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        public double ImageWidth
        {
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }
        public double ImageHeight
        {
            get { return (double)GetValue(ImageHeightProperty); }
            set { SetValue(ImageHeightProperty, value); }
        }
        public string NormalImagePath
        {
            get { return (string)GetValue(NormalImagePathProperty); }
            set { SetValue(NormalImagePathProperty, value); }
        }
        public string HoverImagePath
        {
            get { return (string)GetValue(HoverImagePathProperty); }
            set { SetValue(HoverImagePathProperty, value); }
        }
        public string PressImagePath
        {
            get { return (string)GetValue(PressImagePathProperty); }
            set { SetValue(PressImagePathProperty, value); }
        }
        public string CheckImagePath
        {
            get { return (string)GetValue(CheckImagePathProperty); }
            set { SetValue(CheckImagePathProperty, value); }
        }
        public string DisableImagePath
        {
            get { return (string)GetValue(DisableImagePathProperty); }
            set { SetValue(DisableImagePathProperty, value); }
        }
        public Visibility BorderVisibility
        {
            get { return (Visibility)GetValue(BorderVisibilityProperty); }
            set { SetValue(BorderVisibilityProperty, value); }
        }
        public Stretch ImgStretch
        {
            get { return (Stretch)GetValue(ImgStretchProperty); }
            set { SetValue(ImgStretchProperty, value); }
        }

        public bool HasSubMenu
        {
            get { return (bool)GetValue(HasSubMenuProperty); }
            set { SetValue(HasSubMenuProperty, value); }
        }
        #endregion

        /// <summary>
        /// Without a style keyed by this type, no template applies and none of these properties is
        /// rendered.
        /// </summary>
        static ImgRbtWithoutText()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImgRbtWithoutText), new FrameworkPropertyMetadata(typeof(ImgRbtWithoutText)));
        }
    }
}
