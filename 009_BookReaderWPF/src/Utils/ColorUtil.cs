/*
 * Parses hex color strings into WPF colors, returning transparent for empty input or input of the
 * wrong length.
 */
using System;

namespace BookReader.WPF.Utils
{
    public class ColorUtil
    {
        private static NLog.Logger logger = NLog.LogManager.GetLogger(typeof(ColorUtil).FullName);

        public static System.Windows.Media.Color ToColor(string colorStr)
        {
            if (string.IsNullOrEmpty(colorStr))
            {
                logger.Warn("the colorstr is empty");
                return System.Windows.Media.Colors.Transparent;
            }
            // Whitespace and a leading # are dropped, and a 6-digit value then gets an opaque FF
            // alpha; for example, "#00FF00" becomes "FF00FF00".
            colorStr = colorStr.Trim().TrimStart('#');
            if (colorStr.Length != 8 && colorStr.Length != 6)
            {
                logger.Warn("the length of colorstr must be 8 or 6");
                return System.Windows.Media.Colors.Transparent;
            }
            if (colorStr.Length == 6)
            {
                colorStr = "FF" + colorStr;
            }
            byte[] argb = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                char[] buff = colorStr.Substring(i * 2, 2).ToCharArray();
                byte temp = 0;
                byte[] aa = new byte[buff.Length];
                for (int j = 0; j < buff.Length; j++)
                {
                    aa[j] = toByte(buff[j]);
                }
                // The first digit is the high nibble: for "8F", 8 << 4 | 15 gives 143.
                temp = (byte)(aa[1] | aa[0] << 4);

                argb[i] = temp;
            }
            // Bytes are taken in alpha, red, green, blue order, as read from the string.
            return System.Windows.Media.Color.FromArgb(argb[0], argb[1], argb[2], argb[3]);
        }

        private static byte toByte(char c)
        {
            // Returns the digit's position in the hex alphabet, ignoring case.
            byte b = (byte)("0123456789ABCDEF".IndexOf(char.ToUpperInvariant(c)));
            return b;
        }

    }
}
