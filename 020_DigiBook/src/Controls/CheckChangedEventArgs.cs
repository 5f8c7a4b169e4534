/*
 * Routed event arguments for ChapterItemCtrl.CheckChanged, carrying the checkbox's checked state
 * after the user's click.
 */
using System.Windows;

namespace DigiBook.Controls
{
    public class CheckChangedEventArgs : RoutedEventArgs
    {
        public CheckChangedEventArgs(RoutedEvent routedEvent, object source)
                    : base(routedEvent, source)
        {

        }

        public bool IsChecked { get; set; }
    }
}
