/*
 * A Button subclass whose look is set only through dependency properties: an image size, four
 * image paths for the normal, hover, pressed and disabled states, a border visibility and a
 * stretch mode. The class stores these values and does no drawing itself. The static constructor
 * points the default style key at ImageButton, so WPF takes its template from the assembly's theme
 * dictionary. That template binds to the properties, which makes their names part of its contract.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Rostrum.Controls
{
    public class ImageButton : Button
    {
        /// <summary>
        /// Defaults to 0.0. AffectsRender makes any change invalidate the button's rendering, so a
        /// new size or path redraws it without extra calls.
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty =
            DependencyProperty.Register("ImageWidth", typeof(double), typeof(ImageButton),new FrameworkPropertyMetadata(0.0,FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty ImageHeightProperty =
            DependencyProperty.Register("ImageHeight", typeof(double), typeof(ImageButton), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// The path properties default to an empty string, not null, so the template sees "" when
        /// no image is set for a state.
        /// </summary>
        public static readonly DependencyProperty NormalImagePathProperty =
            DependencyProperty.Register("NormalImagePath", typeof(string), typeof(ImageButton),new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty HoverImagePathProperty =
            DependencyProperty.Register("HoverImagePath", typeof(string), typeof(ImageButton),new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty PressImagePathProperty =
            DependencyProperty.Register("PressImagePath", typeof(string), typeof(ImageButton),new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty DisableImagePathProperty =
            DependencyProperty.Register("DisableImagePath", typeof(string), typeof(ImageButton),new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Defaults to Hidden rather than Collapsed, so the border keeps its layout space while
        /// invisible.
        /// </summary>
        public static readonly DependencyProperty BorderVisibilityProperty =
            DependencyProperty.Register("BorderVisibility",typeof(Visibility),typeof(ImageButton),new FrameworkPropertyMetadata(Visibility.Hidden, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// Defaults to Uniform, which scales the image while keeping its aspect ratio.
        /// </summary>
        public static readonly DependencyProperty ImgStretchProperty = 
            DependencyProperty.Register("ImgStretch",typeof(Stretch),typeof(ImageButton),new FrameworkPropertyMetadata(Stretch.Uniform, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The CLR wrappers only forward to GetValue and SetValue. XAML and bindings set the
        /// dependency property directly and skip the wrapper, so logic added here would not always
        /// run.
        /// </summary>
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
            get{return(string)GetValue(NormalImagePathProperty);}
            set{SetValue(NormalImagePathProperty, value);}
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

        public Stretch ImgStretch
        {
            get { return (Stretch)GetValue(ImgStretchProperty); }
            set { SetValue(ImgStretchProperty , value); }
        }

        /// <summary>
        /// Without this override the control would take Button's default style and ignore its image
        /// properties.
        /// </summary>
        static ImageButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton),
                new FrameworkPropertyMetadata(typeof(ImageButton)));
        }
    }
}
