/*
 * Scales a size designed for a 1920-wide screen to the primary screen's width, keeping its aspect
 * ratio.
 */
using System.Windows;

namespace BookReader.WPF.Controls
{   
    public static class SizeHepler
    {
        public static Size SetSizeByScreen(double targetWidth, double targetHeight)
        { 
            var scaleSource = targetWidth / 1920.0;
            var scaleRatio = targetHeight / targetWidth ;
          
            // Example: 960x540 on a 1280-wide screen gives 640x360.
            double width = SystemParameters.PrimaryScreenWidth * scaleSource;
            double height = width * scaleRatio;
            return new Size() { Width = width, Height = height };

        }
    }
}
