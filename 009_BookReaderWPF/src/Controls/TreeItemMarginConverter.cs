/*
 * Converts a TreeViewItem into a left margin of 18 units for each TreeViewItem above it, so deeper
 * items are indented further; converting back is not supported.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace BookReader.WPF.Controls
{
    public class TreeItemMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double k = 0;
            UIElement ui = value as TreeViewItem; //获得TreeViewItem控件
            // The item itself is not counted: a top-level item gets 0, a second-level item 18, and
            // a value that is not a TreeViewItem gives 0.
            while (ui != null && ui.GetType() != typeof(TreeView))
            {
                ui = (UIElement)VisualTreeHelper.GetParent(ui);
                if (ui is TreeViewItem) k += 18;
            }
            return new Thickness(k, 0, 0, 0);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
