using System.Windows;

namespace Rostrum.Util
{
    public class SizeCalculator
    {
        /// <summary>
        /// Scales a size designed for a screen refWidth pixels wide to the primary screen, keeping its
        /// aspect. Example: (1000, 650, 1920) on a 1280-wide screen gives 666.7 x 433.3; passing the
        /// screen width as refWidth gives the size unchanged.
        /// </summary>
        public static Size SetSizeByScreen(double targetWidth, double targetHeight, int refWidth)
        {
            double width = SystemParameters.PrimaryScreenWidth * targetWidth / refWidth;
            return new Size(width, width * targetHeight / targetWidth);
        }
    }
}
