/*
 * Converter that returns the logical negation of a bool binding value. Converting back is not
 * supported and throws.
 */
using Rostrum.Controls;
using System;
using System.Globalization;
using System.Windows;


namespace Rostrum
{
    public class BooleanInvertConverter : BaseValueConverter<BooleanInvertConverter>
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {

            // value must be a boxed bool. A null or another type makes the cast throw.
            return !((bool)value);

        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
