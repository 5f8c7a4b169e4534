namespace Student.Util
{
    /// <summary>
    /// Window size from the work area (same formula as BookReader.WPF.Utils.SizeCalculator).
    /// </summary>
    public class SizeCalculator
    {
        //页面的逻辑尺寸
        public static double _REF_WIDTH = 1280;
        public static double _REF_HEIGHT = 720;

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
            double Width = System.Windows.SystemParameters.WorkArea.Width;
            double widthnew = Width * GetRate(_REF_WIDTH, _REF_HEIGHT);
            double heightnew = (_REF_HEIGHT / _REF_WIDTH) * widthnew;
            return new System.Windows.Size(widthnew, heightnew);
        }
    }
}
