/*
 * Attached property that lets the user scroll the first ScrollViewer inside an element by dragging
 * with the left mouse button held down. Setting ScrollOnDragDrop to true hooks the preview down,
 * move and up events; every change unhooks them first, so setting true again never subscribes
 * twice. A press records the start Y, each move scrolls by 3% of the distance from that start, and
 * the release ends the drag. The drag state lives in static fields, so all elements that use the
 * property share one drag at a time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Diagnostics;

namespace Rostrum.Controls
{
    public static class ScrollViewerAttachedPropertySlow
    {
        public static readonly DependencyProperty ScrollOnDragDropProperty =
            DependencyProperty.RegisterAttached("ScrollOnDragDrop", typeof(bool), typeof(ScrollViewerAttachedPropertySlow), new PropertyMetadata(false, HandleScrollOnDragDropChanged));

        private static Stopwatch sw = new Stopwatch();

        public static bool GetScrollOnDragDrop(DependencyObject element)
        {
            return (bool)element.GetValue(ScrollOnDragDropProperty);
        }
        public static void SetScrollOnDragDrop(DependencyObject element, bool value)
        {
            element.SetValue(ScrollOnDragDropProperty, value);
        }

        private static void HandleScrollOnDragDropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var container = d as FrameworkElement;

            if (container == null) return;

            Unsubscribe(container);

            // The new value arrives boxed, so true.Equals tests it; setting false leaves the
            // handlers removed.
            if (true.Equals(e.NewValue))
                Subscribe(container);
        }

        static bool IsClick;
        static double StartY;
        static double EndY;

        private static void Container_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            sw.Start();
            // Presses whose original source is a Rectangle do not start a drag.
            if (e.OriginalSource is Rectangle)
            {
                return;
            }
            IsClick = true;
            var container = sender as FrameworkElement;
            if (container == null) return;

            StartY = e.GetPosition(container).Y;
        }

        private static void Container_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing clears IsClick, so later moves do nothing until the next press.
            IsClick = false;
            StartY = 0;
            EndY = 0;
            var container = sender as FrameworkElement;
            if (container == null) return;


            EndY = e.GetPosition(container).Y;
        }

        private static void Container_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (!IsClick) return;

            var container = sender as FrameworkElement;
            if (container == null) return;

            ScrollViewer scollViewer = GetFirstVisualChild<ScrollViewer>(container);
            if (scollViewer == null) return;

            EndY = e.GetPosition(container).Y;

            // StartY stays fixed for the whole drag, so every move event adds 3% of the total
            // distance from the press point. With a press at 200 and the pointer held at 100, each
            // move adds 3 to the offset; dragging upward scrolls down.
            scollViewer.ScrollToVerticalOffset(scollViewer.VerticalOffset + ((StartY - EndY) * 0.03));
        }

        private static void Subscribe(FrameworkElement container)
        {
            container.PreviewMouseLeftButtonDown += Container_PreviewMouseLeftButtonDown;
            container.PreviewMouseMove += Container_PreviewMouseMove;
            container.PreviewMouseLeftButtonUp += Container_PreviewMouseLeftButtonUp;
        }

        private static void Unsubscribe(FrameworkElement container)
        {
            container.PreviewMouseLeftButtonDown -= Container_PreviewMouseLeftButtonDown;
            container.PreviewMouseMove -= Container_PreviewMouseMove;
            container.PreviewMouseLeftButtonUp -= Container_PreviewMouseLeftButtonUp;
        }

        private static T GetFirstVisualChild<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                // Depth-first: each child is tested, then its subtree is searched before the next
                // sibling, so the first match in that order is returned, or null when there is
                // none.
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); ++i)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        return (T)child;
                    }

                    T childItem = GetFirstVisualChild<T>(child);
                    if (childItem != null) return childItem;
                }
            }
            return null;
        }
    }
}
