/*
 * A TextBox that builds a drop-down of saved accounts on each left click, from whatever
 * ItemsSource holds at that moment. The popup is rebuilt every time and shows only the
 * UcListComboBoxItem entries. Each row has a delete button and a name button, and both route
 * through Raise, which closes the popup before raising the routed event. The name of the picked
 * account is remembered in selectedName. When the text later differs from it, ClearPasswordEvent
 * is raised once and the memory is dropped.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using BookReader.WPF.Controls;

namespace Rostrum.Controls
{
    /// <summary>
    /// Account box of the login window with the list of saved accounts (ItemsSource of
    /// UcListComboBoxItem). Picking an account raises SelectedEvent, its delete button DeleteEvent,
    /// both with the account name as OriginalSource; typing over a picked account raises
    /// ClearPasswordEvent.
    /// </summary>
    public class MyTxtBox : TextBox
    {
        /// <summary>
        /// All three events bubble, so an ancestor such as the window can handle them.
        /// </summary>
        public static readonly RoutedEvent DeleteEventRoutedEvent =
            EventManager.RegisterRoutedEvent("DeleteEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MyTxtBox));
        public static readonly RoutedEvent SelectedEventRoutedEvent =
            EventManager.RegisterRoutedEvent("SelectedEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MyTxtBox));
        public static readonly RoutedEvent ClearPasswordEventRoutedEvent =
            EventManager.RegisterRoutedEvent("ClearPasswordEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MyTxtBox));

        public event RoutedEventHandler DeleteEvent
        {
            add { AddHandler(DeleteEventRoutedEvent, value); }
            remove { RemoveHandler(DeleteEventRoutedEvent, value); }
        }

        public event RoutedEventHandler SelectedEvent
        {
            add { AddHandler(SelectedEventRoutedEvent, value); }
            remove { RemoveHandler(SelectedEventRoutedEvent, value); }
        }

        public event RoutedEventHandler ClearPasswordEvent
        {
            add { AddHandler(ClearPasswordEventRoutedEvent, value); }
            remove { RemoveHandler(ClearPasswordEventRoutedEvent, value); }
        }

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(MyTxtBox));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Whether the button opening the saved-account list is shown.
        /// </summary>
        public static readonly DependencyProperty IsOpenListVisibleProperty =
            DependencyProperty.Register("IsOpenListVisible", typeof(bool), typeof(MyTxtBox), new PropertyMetadata(true));

        public bool IsOpenListVisible
        {
            get { return (bool)GetValue(IsOpenListVisibleProperty); }
            set { SetValue(IsOpenListVisibleProperty, value); }
        }

        /// <summary>
        /// StaysOpen false lets a click outside the popup close it. Placement is relative to
        /// PlacementTarget, which the constructor sets to the box itself.
        /// </summary>
        private readonly Popup list = new Popup { StaysOpen = false, Placement = PlacementMode.Bottom };
        private string selectedName;

        public MyTxtBox()
        {
            list.PlacementTarget = this;
            // This runs on every left click inside the box, including clicks that only move the
            // caret, so the list reopens and is rebuilt each time.
            PreviewMouseLeftButtonUp += (s, e) => OpenList();
            TextChanged += (s, e) =>
            {
                // Example: picking "alice" sets selectedName, and typing "alicex" afterwards
                // raises ClearPasswordEvent and clears selectedName. Further typing raises nothing
                // until another account is picked.
                if (selectedName != null && Text != selectedName)
                {
                    selectedName = null;
                    RaiseEvent(new RoutedEventArgs(ClearPasswordEventRoutedEvent, this));
                }
            };
        }

        private void OpenList()
        {
            // With the list button hidden or no ItemsSource set, a click opens nothing.
            if (!IsOpenListVisible || ItemsSource == null) return;
            // MinWidth follows the box's current width, so the list is never narrower than the
            // box.
            var panel = new StackPanel { Background = System.Windows.Media.Brushes.White, MinWidth = ActualWidth };
            foreach (object o in ItemsSource)
            {
                // Other item types are skipped silently. An empty source still opens an empty
                // popup.
                if (!(o is UcListComboBoxItem item)) continue;
                var row = new DockPanel();
                // Each closure captures the item of its own iteration, so every row's button
                // reports that row's name. Nothing here removes the account; the DeleteEvent
                // handler must change ItemsSource.
                var delete = new Button { Content = "×", Command = new RelayParameterizedCommand(p => Raise(DeleteEventRoutedEvent, item.Name)) };
                DockPanel.SetDock(delete, Dock.Right);
                row.Children.Add(delete);
                // DisplayName falls back to Name only when it is null; an empty DisplayName shows
                // a blank button.
                row.Children.Add(new Button { Content = item.DisplayName ?? item.Name, Command = new RelayParameterizedCommand(p => Select(item.Name)) });
                panel.Children.Add(row);
            }
            // Replacing the child on each open makes changes to ItemsSource appear on the next
            // click, even if the collection raises no change notifications.
            list.Child = panel;
            list.IsOpen = true;
        }

        private void Select(string name)
        {
            // selectedName is set before Text. The TextChanged raised by the assignment then sees
            // matching text and does not raise ClearPasswordEvent.
            selectedName = name;
            Text = name;
            Raise(SelectedEventRoutedEvent, name);
        }

        /// <summary>
        /// The event source is the account name string, not the box, so handlers must read the name
        /// from Source or OriginalSource.
        /// </summary>
        private void Raise(RoutedEvent routedEvent, string name)
        {
            CloseList();
            RaiseEvent(new RoutedEventArgs(routedEvent, name));
        }

        /// <summary>
        /// Public so the owning window can close the popup, for example when it hides the box.
        /// </summary>
        public void CloseList()
        {
            list.IsOpen = false;
        }
    }
}
