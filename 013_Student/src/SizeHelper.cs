/*
 * Scales a layout size to the primary screen and reports the screen's height-to-width ratio.
 */
using System.Windows;
using WForm = System.Windows.Forms.Screen;

namespace Student
{
    /// <summary>
    /// For 1100 by 650 on a primary screen 1366 wide, SetSizeByScreen gives 1366 × 1100/1920 ≈
    /// 782.6 wide and 782.6 × 650/1100 ≈ 462.5 high; a zero targetWidth makes the computed height
    /// NaN.
    /// </summary>
    public class SizeHelper
    {
        /// <summary>
        /// 该方法接受目标宽、高来计算缩放系数，将传入的数值乘以缩放系数，使其自适应。
        /// 比如50寸宽高为 1100和650，使用该方法传入参数自动适应。
        /// </summary>
        /// <param name="targetWidth">目标宽度</param>
        /// <param name="targetHeight">目标长度</param>
        /// <returns></returns>
        public static Size SetSizeByScreen(double targetWidth, double targetHeight)
        {
            //宽相对1920的缩放比
            double ratioWidth = targetWidth / 1920d;
            //长宽比
            double ratioHeight = targetHeight / targetWidth;

            //当前屏幕Width乘以宽的缩放比，得出缩放宽
            double rateWidth = SystemParameters.PrimaryScreenWidth * ratioWidth;
            //缩放宽乘以长宽比，得出缩放长
            double rateHeight = rateWidth * ratioHeight;
            //调整比例返回
            return new Size() { Width = rateWidth, Height = rateHeight };
        }

        /// <summary>
        /// 屏幕比例，高/宽
        /// </summary>
        /// <returns></returns>
        public static float GetSreenScale()
        {
            // Uses the Windows Forms pixel bounds rather than SystemParameters; for example,
            // 1080/1920 gives 0.5625.
            return (float)WForm.PrimaryScreen.Bounds.Height / (float)WForm.PrimaryScreen.Bounds.Width;
        }
    }
}
