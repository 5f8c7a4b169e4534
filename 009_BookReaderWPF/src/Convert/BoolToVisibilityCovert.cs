/*
 * Maps a boolean binding value to a Visibility value, for showing or hiding elements.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace BookReader.WPF.Convert
{
    /// <summary>
    /// 布尔变量转换为Visibility 枚举
    /// </summary>
    public class BoolToVisibilityCovert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only a boxed true gives Visible. False, null or any non-bool value collapses the
            // element, so it takes no layout space.
            if (value is bool val && val)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
