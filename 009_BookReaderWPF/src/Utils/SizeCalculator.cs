/*
 * Computes the initial window size from the screen work area by scaling a 1280 by 720 reference
 * layout while keeping its aspect ratio.
 */
namespace BookReader.WPF.Utils
{
    public class SizeCalculator
    {
        //页面的逻辑尺寸
        public static double _REF_WIDTH = 1280;
        public static double _REF_HEIGHT = 720;
        //桌面窗口显示窗口
        public static readonly double _DESKTOP_SIZE_RATE = 0.8;

        /// <summary>
        /// Takes the smaller of the width and height ratios and replaces any ratio above 1 with
        /// 0.9. It then adds 0.1 while the scaled width is under 900 and the ratio is under 1. For
        /// example, a 1024 by 728 area gives 0.8, which rises to about 0.9 because 819.2 is under
        /// 900.
        /// </summary>
        public static double GetRate(double refWidth, double refHeight)
        {
            double Height = System.Windows.SystemParameters.WorkArea.Height;
            double Width = System.Windows.SystemParameters.WorkArea.Width;
            double factor_x = Width / refWidth;
            double factor_y = Height / refHeight;
            double base_value = factor_x;
            if (factor_x > factor_y)
                base_value = factor_y;

            if (base_value > 1)
                base_value = 0.9;

            while (Width * base_value < 900 && base_value < 1)
            {
                base_value = base_value + 0.1;
            }

            return base_value;
        }

        public static System.Windows.Size GetSizeByWorkArea()
        {
            double Height = System.Windows.SystemParameters.WorkArea.Height;
            double Width = System.Windows.SystemParameters.WorkArea.Width;
            double rate = GetRate(_REF_WIDTH, _REF_HEIGHT);
            double widthnew = Width * rate;
            // Height follows from the scaled width at the reference aspect ratio; for example, a
            // width of 1728 gives a height of 972.
            double heightnew = (_REF_HEIGHT / _REF_WIDTH) * widthnew;
            return new System.Windows.Size(widthnew, heightnew);
        }
    }
}
