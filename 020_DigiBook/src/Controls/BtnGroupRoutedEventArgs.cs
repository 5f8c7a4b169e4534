/*
 * Routed event arguments for BtnGroupClick whose Tag holds the clicked button's BtnGroupTags
 * string.
 */
using System.Windows;

namespace DigiBook.Controls
{
    public class BtnGroupRoutedEventArgs : RoutedEventArgs
    {
        public BtnGroupRoutedEventArgs(RoutedEvent routedEvent, object source)
                    : base(routedEvent, source)
        {

        }
        public string Tag { get; set; }
    }
}
