/*
 * Maps a bool to Visibility, where false gives Collapsed rather than Hidden. Any non-null
 * converter parameter reverses the mapping.
 */
using Rostrum.Controls;
using System;
using System.Globalization;
using System.Windows;

namespace Rostrum
{
    public class BooleanToVisiblityConverter : BaseValueConverter<BooleanToVisiblityConverter>
    {
       
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only whether a parameter is present matters, not its value. For example,
            // ConverterParameter=False still reverses the mapping, so true becomes Collapsed.
            if (parameter == null)
            {
                return (bool)value ? Visibility.Visible : Visibility.Collapsed; ;
            }
            else
            {
                return (bool)value ? Visibility.Collapsed : Visibility.Visible; ;
            }

        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
