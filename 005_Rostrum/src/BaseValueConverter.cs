/*
 * Base for value converters that can be written directly as XAML markup extensions. Subclasses
 * supply Convert and ConvertBack, and ProvideValue hands out one lazily created instance of T.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Rostrum
{
    public abstract class BaseValueConverter<T> : MarkupExtension, IValueConverter where T : class, new()
    {
        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        public abstract object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);

        /// <summary>
        /// Static inside a generic class, so each closed type T keeps its own cached instance,
        /// created on the first ProvideValue call.
        /// </summary>
        private static T Converter = null;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Converter ?? (Converter = new T());
        }


    }
}
