/*
 * Shows a short message in an owner panel; the message fades to transparent over three seconds and
 * then removes itself. Show is the entry point: it fills the message, records the owner and
 * alignment, and queues the display on the owner's dispatcher. Any earlier toasts in that panel
 * are removed first, so only the newest remains. When the owner is a Canvas, the toast centres
 * itself once loaded.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;


namespace BookReader.WPF.Controls
{
    /// <summary>
    /// Toast.xaml 的交互逻辑
    /// </summary>
    public partial class Toast : UserControl
    {
        private static Logger logger = LogManager.GetLogger(typeof(Toast).FullName);
        /// <summary>
        /// Static, so one lock is shared by every instance; it guards the removals from an owner's
        /// Children.
        /// </summary>
        private static object toastLock = new object();
        private Panel Owner
        {
            get;
            set;
        }

        /// <summary>
        /// These private properties hide the inherited alignment properties; they only steer the
        /// Canvas centring in Toast_Loaded and do not change WPF layout.
        /// </summary>
        private VerticalAlignment VerticalAlignment
        {
            get;
            set;
        }

        private HorizontalAlignment HorizontalAlignment
        {
            get;
            set;
        }

        private Toast()
        {
            InitializeComponent();
            this.Loaded += Toast_Loaded;
        }

        /// <summary>
        /// Runs once the toast is in the tree, so ActualWidth is known: an 800-wide Canvas and a
        /// 200-wide toast give Left = 300.
        /// </summary>
        void Toast_Loaded(object sender, RoutedEventArgs e)
        {
            if (Owner is Canvas)
            {
                if (HorizontalAlignment == HorizontalAlignment.Center)
                {
                    this.SetValue(Canvas.LeftProperty, (Owner.ActualWidth - this.ActualWidth) / 2);
                }

                if (VerticalAlignment == VerticalAlignment.Center)
                {
                    this.SetValue(Canvas.TopProperty, (Owner.ActualHeight - this.ActualHeight) / 2);
                }
            }
        }

        private void ShowToast()
        {
            // Queued rather than run at once, so the add and the animation happen after Show
            // returns; any failure is logged, not rethrown.
            Owner.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    RemovePreToast();
                    this.Tag = "toast___1";
                    Owner.Children.Add(this);
                    Storyboard sb = new Storyboard();
                    DoubleAnimation da = new DoubleAnimation();
                    // No From value is set, so the fade starts from the current opacity.
                    da.To = 0;
                    da.Duration = TimeSpan.FromSeconds(3);

                    Storyboard.SetTarget(da, this);
                    Storyboard.SetTargetProperty(da, new PropertyPath("(UIElement.Opacity)"));

                    sb.Children.Add(da);
                    sb.Completed += Sb_Completed;
                    sb.Begin();
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }));
        }

        private void Sb_Completed(object sender, EventArgs e)
        {
            lock (toastLock)
            {
                Owner.Children.Remove(this);
            }
        }
        private void RemovePreToast()
        {
            lock (toastLock)
            {
                // Matches are collected first and removed after the loop, because changing
                // Children while enumerating it throws.
                List<object> lst = new List<object>();
                foreach (var child in Owner.Children)
                {
                    if (child is Toast)
                    {
                        (child as Toast).Visibility = Visibility.Collapsed;
                        lst.Add(child);
                    }
                }
                foreach (var item in lst)
                {
                    Owner.Children.Remove(item as Toast);
                }
            }
        }

        public static void Show(Panel owner, string msg, HorizontalAlignment ha = HorizontalAlignment.Center, VerticalAlignment va = VerticalAlignment.Center)
        {
            Toast toast = new Toast();
            toast.tbMsg.Text = msg;
            toast.Owner = owner;
            toast.HorizontalAlignment = ha;
            toast.VerticalAlignment = va;
            toast.ShowToast();
        }

        /// <summary>
        /// Returns a toast with no owner; nothing in this method displays it.
        /// </summary>
        public static Toast CreateTempToast(string msg)
        {
            Toast toast = new Toast();
            toast.tbMsg.Text = msg;
            return toast;
        }
    }
}
