/*
 * Converts a FrameworkElement into a margin that sets Left to its width and Bottom to its height,
 * each shifted by an offset from the converter parameter. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Rostrum.Controls
{
    [ValueConversion(typeof(FrameworkElement), typeof(Thickness))]
    public class NotificationDotConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string strPa = parameter as string;
            int leftOffset = 0, bottomOffset = 0;
            if(!string.IsNullOrEmpty(strPa))
            {
                // The parameter reads "left|bottom", and parts that fail to parse stay 0. Example:
                // Width 20, Height 10 and "-5|2" give Thickness(15, 0, 0, 12).
                string[] split = strPa.Split('|');
                int.TryParse(split[0], out leftOffset);
                int.TryParse(split[1], out bottomOffset);
            }
            FrameworkElement width = (FrameworkElement)value;
            Thickness thi = new Thickness(width.Width + leftOffset , 0, 0, width.Height + bottomOffset);
            return thi;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
