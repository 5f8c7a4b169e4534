/*
 * Code-behind for one chapter row with a select checkbox, a name label and a size description.
 * Status, ResSize and Updated all funnel into ShowByStatus, which recomputes the checkbox state
 * and the description together, so a change to any of them keeps the row consistent. ChapterName
 * only sets the label text and tooltip. A user click on the checkbox raises a bubbling
 * CheckChanged routed event carrying the new checked state for a parent list to handle.
 */
namespace DigiBook.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using DigiBook.Bussiness;

    public partial class ChapterItemCtrl
    {
        /// <summary>
        /// As with the other properties here, the change callback does not run for the default
        /// value, so the row keeps its XAML appearance until Status is set to something other than
        /// "none".
        /// </summary>
        private static readonly DependencyProperty StatusProperty =
            DependencyProperty.Register(
                "Status",
                typeof(string),
                typeof(ChapterItemCtrl),
                new PropertyMetadata("none", StatusChanged));

        private static void StatusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs r)
        {
            if (!(obj is ChapterItemCtrl ctrl)) return;
            // Setting Status to null skips the refresh and leaves the row as it was.
            if (r.NewValue == null) return;

            ctrl.ShowByStatus();
        }

        public string Status
        {
            get => (string)GetValue(StatusProperty);
            set => SetValue(StatusProperty, value);
        }

        private static readonly DependencyProperty ChapterNameProperty =
            DependencyProperty.Register(
                "ChapterName",
                typeof(string),
                typeof(ChapterItemCtrl),
                new PropertyMetadata("", ChapterNameChanged));

        private static void ChapterNameChanged(DependencyObject obj, DependencyPropertyChangedEventArgs r)
        {
            var ctrl = obj as ChapterItemCtrl;
            if (ctrl == null) return;
            if (r.NewValue == null) return;
            ctrl.lblChapterName.Text = r.NewValue.ToString();
            ctrl.lblChapterName.ToolTip = r.NewValue.ToString();
        }

        public string ChapterName
        {
            get => (string)GetValue(ChapterNameProperty);
            set => SetValue(ChapterNameProperty, value);
        }

        /// <summary>
        /// Defaults to -1, which is passed to DigiUtil.ToSizeDesc like any other size until a real
        /// value is set.
        /// </summary>
        private static readonly DependencyProperty ResSizeProperty =
            DependencyProperty.Register(
                "ResSize",
                typeof(long),
                typeof(ChapterItemCtrl),
                new PropertyMetadata(-1L, ResSizeChanged));

        private static void ResSizeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs r)
        {
            var ctrl = obj as ChapterItemCtrl;
            if (ctrl == null) return;
            if (r.NewValue == null) return;
            ctrl.ShowByStatus();
        }

        public long ResSize
        {
            get => (long)GetValue(ResSizeProperty);
            set => SetValue(ResSizeProperty, value);
        }

        /// <summary>
        /// Chooses between the two rule sets in ShowByStatus.
        /// </summary>
        private static readonly DependencyProperty UpdatedProperty =
            DependencyProperty.Register(
            "Updated",
            typeof(bool),
            typeof(ChapterItemCtrl),
            new PropertyMetadata(false, UpdatedChanged));

        private static void UpdatedChanged(DependencyObject obj, DependencyPropertyChangedEventArgs r)
        {
            var ctrl = obj as ChapterItemCtrl;
            if (ctrl == null) return;
            if (r.NewValue == null) return;
            ctrl.ShowByStatus();
        }

        public bool Updated
        {
            get => (bool)GetValue(UpdatedProperty);
            set => SetValue(UpdatedProperty, value);
        }

        private static readonly RoutedEvent CheckChangedEvent =
            EventManager.RegisterRoutedEvent("CheckChanged", RoutingStrategy.Bubble, typeof(System.EventHandler<CheckChangedEventArgs>), typeof(ChapterItemCtrl));

        public event System.EventHandler<CheckChangedEventArgs> CheckChanged
        {
            add { AddHandler(ChapterItemCtrl.CheckChangedEvent, value); }
            remove { RemoveHandler(ChapterItemCtrl.CheckChangedEvent, value); }
        }

        public ChapterItemCtrl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// When Updated is true, any status other than "finished" leaves the box enabled and checks
        /// it unless the status is "none". When false, only the four listed statuses are handled
        /// and any other value leaves the checkbox and description unchanged. For example, Updated
        /// false with "downloading" changes nothing, while Updated true with "downloading" checks
        /// and enables the box.
        /// </summary>
        public void ShowByStatus()
        {
            if (Updated)
            {
                if (Status == "finished")
                {
                    cbSelect.IsChecked = true;
                    cbSelect.IsEnabled = false;

                    // A finished chapter is shown checked and locked, with its size wrapped in a
                    // downloaded label.
                    lblDesc.Content = "已下载(" + this.GetResSizeStr() + ")";
                }
                else
                {
                    cbSelect.IsEnabled = true;
                    cbSelect.IsChecked = Status != "none";
                    lblDesc.Content = this.GetResSizeStr();
                }
            }
            else
            {
                if (Status == "finished")
                {
                    cbSelect.IsChecked = true;
                    cbSelect.IsEnabled = false;

                    lblDesc.Content = "已下载(" + this.GetResSizeStr() + ")";
                }
                else if (Status == "unfinished")
                {
                    cbSelect.IsChecked = true;
                    cbSelect.IsEnabled = true;
                    lblDesc.Content = this.GetResSizeStr();
                }
                else if (Status == "selected")
                {
                    cbSelect.IsChecked = true;
                    cbSelect.IsEnabled = true;
                    lblDesc.Content = this.GetResSizeStr();
                }
                else if (Status == "none")
                {
                    cbSelect.IsChecked = false;
                    cbSelect.IsEnabled = true;
                    lblDesc.Content = this.GetResSizeStr();
                }
            }
        }

        private string GetResSizeStr()
        {
            return DigiUtil.ToSizeDesc(ResSize);
        }

        private void CbSelect_Click(object sender, RoutedEventArgs e)
        {
            var @event = new CheckChangedEventArgs(ChapterItemCtrl.CheckChangedEvent, this);
            // Reads the box's state after WPF has toggled it, so IsChecked reflects the user's
            // choice.
            @event.IsChecked = (sender as CheckBox).IsChecked.Value;
            RaiseEvent(@event);
        }
    }
}
