/*
 * Turns a date-time string into a Chinese relative-age label, counted in seconds, minutes, hours,
 * days, months or years ago.
 */
using System;
using System.Windows.Data;

namespace BookReader.WPF.Convert
{
    /// <summary>
    /// 将时间字符串转换为时间已过多久
    /// </summary>
    public class TimeIntervalConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Non-string or blank input, unparsable text (caught below) and times in the future
            // all give an empty string.
            if (!(value is string str) || String.IsNullOrWhiteSpace(str)) return "";
            try
            {
                var timeSrc = DateTime.Parse(str);
                var ts = DateTime.Now.Subtract(timeSrc);
                double s = ts.TotalSeconds;
                double d = ts.TotalDays;

                if (s < 0)
                {
                    return "";
                }
                else if (s < 60)
                {
                    return s.ToString("0秒前");
                }
                else if (s < 60 * 60)
                {
                    // The "0" format rounds, so 100 seconds is 1.67 minutes and shows as 2.
                    return ts.TotalMinutes.ToString("0分钟前");
                }
                else if (s < 24 * 60 * 60)
                {
                    return ts.TotalHours.ToString("0小时前");
                }
                else if (s < 30 * 24 * 60 * 60)
                {
                    return d.ToString("0天前");
                }
                else if (d < 360)
                {
                    return (d / 30).ToString("0个月前");
                }
                else
                {
                    // A year counts as 360 days, so 600 days shows as 2 years.
                    return (d / 30 / 12).ToString("0年前");
                }
            }
            catch
            {
                return "";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
