/*
 * Walks up the visual tree and returns the nearest ancestor of type T named name, or the nearest T
 * when name is null or empty; null if none exists.
 */
using System.Windows;
using System.Windows.Media;

namespace DigiBook.Controls
{
    public class ControlHelper<T> where T : FrameworkElement
    {
        public static T GetParentObject(DependencyObject obj, string name)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(obj);
            while (parent != null)
            {
                if (parent is T && (((T)parent).Name == name | string.IsNullOrEmpty(name)))
                {
                    return (T)parent;
                }
                parent = VisualTreeHelper.GetParent(parent);
            }
            return null;
        }
    }
}
