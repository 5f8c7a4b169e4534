/*
 * Defines a Button subclass whose extra dependency properties (image size, an image path per
 * button state, and border visibility) hold values for a control template to bind to. The class
 * draws nothing itself; its static constructor points the default style lookup at this type, so
 * its look comes from a style keyed on ImageButton. Every property is flagged AffectsRender, so a
 * change re-renders the control.
 */
using System.Windows;
using System.Windows.Controls;
using BookCore.Entity;
using System.Windows.Controls.Primitives;

namespace BookReader.WPF.Controls
{
    /// <summary>
    /// 带图片的按钮
    /// </summary>
    public class ImageButton : Button
    {
        #region DependencyProperty
        /// <summary>
        /// The default must be written as a double (30.0D): a default whose type differs from the
        /// registered property type makes Register throw.
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty =
            DependencyProperty.Register("ImageWidth", typeof(double), typeof(ImageButton),
                new FrameworkPropertyMetadata(30.0D, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Registered under the name ImageHight, so XAML and bindings must use that exact spelling.
        /// </summary>
        public static readonly DependencyProperty ImageHightProperty =
            DependencyProperty.Register("ImageHight", typeof(double), typeof(ImageButton),
                new FrameworkPropertyMetadata(30.0D, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Path properties default to an empty string, not null.
        /// </summary>
        public static readonly DependencyProperty NormalImagePathProperty =
            DependencyProperty.Register("NormalImagePath", typeof(string), typeof(ImageButton),
                new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
        public static readonly DependencyProperty HoverImagePathProperty =
            DependencyProperty.Register("HoverImagePath", typeof(string), typeof(ImageButton),
                new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
        public static readonly DependencyProperty PressImagePathProperty =
            DependencyProperty.Register("PressImagePath", typeof(string), typeof(ImageButton),
                new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
        public static readonly DependencyProperty DisableImagePathProperty =
            DependencyProperty.Register("DisableImagePath", typeof(string), typeof(ImageButton),
                new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
        /// <summary>
        /// Hidden, unlike Collapsed, still reserves layout space for any element bound to it.
        /// </summary>
        public static readonly DependencyProperty BorderVisibilityProperty =
            DependencyProperty.Register("BorderVisibility", typeof(Visibility), typeof(ImageButton),
                new FrameworkPropertyMetadata(Visibility.Hidden, FrameworkPropertyMetadataOptions.AffectsRender));
        #endregion

        #region Properties
        /// <summary>
        /// These wrappers only forward to GetValue/SetValue; XAML and bindings set the dependency
        /// property directly without calling them, so logic added here would be skipped.
        /// </summary>
        public double ImageWidth
        {
            get { return (double)GetValue(ImageWidthProperty); }
            set { SetValue(ImageWidthProperty, value); }
        }
        public double ImageHight
        {
            get { return (double)GetValue(ImageHightProperty); }
            set { SetValue(ImageHightProperty, value); }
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
        #endregion

        static ImageButton()
        {
            // Without this override the control keeps Button's default style and ignores any
            // template defined for ImageButton.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
        }

        #region 事件方法

        private static void ImageSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {

        }
        #endregion
    }
}
