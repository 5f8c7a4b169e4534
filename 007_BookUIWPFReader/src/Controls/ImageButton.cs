using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BookUI.WPF.Controls
{
    /// <summary>
    /// Button drawn as an image: NormalImage, swapped for PressedImage while pressed. Content, when
    /// set, is shown over the image. The template is in Themes/Generic.xaml.
    /// </summary>
    public class ImageButton : Button
    {
        public static readonly DependencyProperty NormalImageProperty =
            DependencyProperty.Register("NormalImage", typeof(ImageSource), typeof(ImageButton));

        public static readonly DependencyProperty PressedImageProperty =
            DependencyProperty.Register("PressedImage", typeof(ImageSource), typeof(ImageButton));

        static ImageButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
        }

        public ImageSource NormalImage
        {
            get { return (ImageSource)GetValue(NormalImageProperty); }
            set { SetValue(NormalImageProperty, value); }
        }

        public ImageSource PressedImage
        {
            get { return (ImageSource)GetValue(PressedImageProperty); }
            set { SetValue(PressedImageProperty, value); }
        }
    }
}
