/*
 * Maps a bool to a Visibility for one-way bindings. With no parameter, true becomes Visible;
 * "revert" makes true Collapsed; "revert2" makes true Hidden. A null or non-bool value, or an
 * unknown parameter, always falls through to Visible.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Rostrum.Controls
{
    /// <summary>
    /// 把布尔值转换为Visibility
    /// 1.如果parameter传null,true转换为visibility ，false转换为Collpased
    /// 2.如果parameter传"revert",true转换为Collpased ，false转换为Visible
    /// 3.如果parameter传"revert2",true转换为Hidden ，false转换为Visible
    /// </summary>
    [ValueConversion(typeof(bool), typeof(Visibility))]
    public class Bool2VisibilityConverter : IValueConverter
    {
        #region IValueConverter 成员

        /// <summary>
        /// The parameter is compared through ToString, so any object whose text is "revert" or
        /// "revert2" selects that mode. For example, false with "revert2" yields Visible.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {          
            if (parameter == null)
            {
                if (value is bool && ((bool)value) == true)
                {
                    return Visibility.Visible;
                }
                else if (value is bool && ((bool)value) == false)
                {
                    return Visibility.Collapsed;
                }
            }
            else if (parameter.ToString() == "revert")
            {
                if (value is bool && ((bool)value) == true)
                {
                    return Visibility.Collapsed;
                }
                else if(value is bool && ((bool)value) == false)
                {
                    return Visibility.Visible;
                }
            }
            else if (parameter.ToString() == "revert2")
            {
                if (value is bool && ((bool)value) == true)
                {
                    return Visibility.Hidden;
                }
                else if (value is bool && ((bool)value) == false)
                {
                    return Visibility.Visible;
                }
            }
            return Visibility.Visible;
        }

        /// <summary>
        /// This throws, so the converter only works in bindings that never write back to the
        /// source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
