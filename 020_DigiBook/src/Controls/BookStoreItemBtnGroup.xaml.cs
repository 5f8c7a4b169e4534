/*
 * Code-behind for a button group that shows download, downloading or completed buttons according
 * to a string Status, and reports clicks as one bubbling BtnGroupClick routed event. Setting
 * Status triggers StatusChanged, which calls ShowBtns to adjust visibility. Each button's click
 * handler forwards a BtnGroupTags constant through RaiseBtnGroupEvent, so a parent can handle
 * every button in one place and tell them apart by Tag.
 */
namespace DigiBook.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class BookStoreItemBtnGroup
    {
        /// <summary>
        /// WPF calls StatusChanged only when the value changes, so the default "none" does not run
        /// ShowBtns; the XAML's initial visibility stands until Status is set.
        /// </summary>
        private static readonly DependencyProperty StatusProperty =
            DependencyProperty.Register(
                "Status",
                typeof(string),
                typeof(BookStoreItemBtnGroup),
                new PropertyMetadata("none", StatusChanged));

        private static void StatusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs r)
        {
            if (!(obj is BookStoreItemBtnGroup ctrl)) return;
            if (r.NewValue == null) return;

            ctrl.ShowBtns();
        }

        public string Status 
        {
            get => (string)GetValue(StatusProperty);
            set => SetValue(StatusProperty, value);
        }

        private static readonly RoutedEvent BtnGroupClickEvent =
            EventManager.RegisterRoutedEvent("BtnGroupClick", RoutingStrategy.Bubble, typeof(System.EventHandler<BtnGroupRoutedEventArgs>), typeof(BookStoreItemBtnGroup));

        public event System.EventHandler<BtnGroupRoutedEventArgs> BtnGroupClick
        {
            add { AddHandler(BookStoreItemBtnGroup.BtnGroupClickEvent, value); }
            remove { RemoveHandler(BookStoreItemBtnGroup.BtnGroupClickEvent, value); }
        }

        public BookStoreItemBtnGroup()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only the buttons named in the matched branch change, and an unrecognized status such as
        /// "unfinished" leaves all visibility as it was. For example "paused" shows the downloading
        /// button and hides the other two.
        /// </summary>
        public void ShowBtns()
        {
            if (Status == "none" || Status == "part_finished")
            {
                btnDownload.Visibility = Visibility.Visible;
            }
            else if (Status == "finished" || Status == "updated")
            {
                btnDownload.Visibility = Visibility.Hidden;
                btnCompleted.Visibility = Visibility.Visible;
            }
            else if (Status == "downloading" || Status == "downloadPrepared" || Status == "paused")
            {
                btnDownloading.Visibility = Visibility.Visible;
                btnDownload.Visibility = Visibility.Hidden;
                btnCompleted.Visibility = Visibility.Hidden;
            }
        }

        private void BtnDownload_Click(object sender, RoutedEventArgs e)
        {
            RaiseBtnGroupEvent(BtnGroupTags.Download);
        }

        private void BtnOpen_Click(object sender, RoutedEventArgs e)
        {
            RaiseBtnGroupEvent(BtnGroupTags.Open);
        }

        private void BtnDownloadContinue_Click(object sender, RoutedEventArgs e)
        {
            RaiseBtnGroupEvent(BtnGroupTags.DownloadContinue);

            btnDownload.Visibility = System.Windows.Visibility.Hidden;
        }

        private void BtnDownloadChapter_Click(object sender, RoutedEventArgs e)
        {
            RaiseBtnGroupEvent(BtnGroupTags.DownloadChapter);
        }

        private void RaiseBtnGroupEvent(string tag)
        {
            // The control itself is the source and the event bubbles, so ancestor elements receive
            // it with this tag.
            var @event = new BtnGroupRoutedEventArgs(BtnGroupClickEvent, this);
            @event.Tag = tag;
            RaiseEvent(@event);
        }
    }
}
