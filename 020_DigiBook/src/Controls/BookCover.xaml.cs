/*
 * Shows one book cover tile as a WPF UserControl, picking its image from the Source value and
 * reporting clicks to the rest of the application. Setting Source calls ShowCover. It uses a
 * bundled placeholder for "defult", a remote URL when the value lacks "cover", or otherwise a file
 * in the local cache folder, starting a background download into that folder when the file is
 * absent. The download completion handler then reloads the image on the control's dispatcher.
 * Setting Status calls ShowStatusBar, which sets up the update button or the status button from a
 * fixed set of status strings. Status-button and cover clicks pass role-based permission checks
 * before raising the BookCoverBtnClick routed event or sending MessagingCenter messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using DigiBook.Dialog;
using Newtonsoft.Json;
using Util.DB.Entity;
using Util.Download;
using Util.Download.Entity;
using DigiBook.Bussiness;
using DigiBook.Entity;
using DigiBook.LANTEVAN;
using DigiBook.SDK.Context;

namespace DigiBook.Controls
{
    /// <summary>
    /// BookCover.xaml 的交互逻辑
    /// </summary>
    public partial class BookCover : UserControl, IDisposable
    {
        private static NLog.Logger logger = NLog.LogManager.GetLogger(typeof(BookCover).FullName);
        /// <summary>
        /// Cache folder for downloaded covers under the application startup directory; the
        /// constructor creates it and GetLocalCoverPath builds every local cover path inside it.
        /// </summary>
        private static readonly string BOOK_COVER_PATH = System.Windows.Forms.Application.StartupPath + @"\Cache\Book";

        /// <summary>
        /// Defaults to an empty string. It is sent as UserData with cover downloads and prefixes
        /// the recommend messages, so "42" becomes "42Online" or "42DownloadChapter".
        /// </summary>
        public static readonly DependencyProperty BookIdProperty = DependencyProperty.Register("BookId", typeof(string), typeof(BookCover), new PropertyMetadata(""));

        private bool IsEmpty;

        #region 教材封面

        /// <summary>
        /// Forwards to the cover image, so a tooltip set through this member belongs to imgCover
        /// rather than to the control itself.
        /// </summary>
        public object ToolTip
        {
            get { return this.imgCover.ToolTip; }
            set { this.imgCover.ToolTip = value; }
        }

        /// <summary>
        /// Hides the base Height so one assignment sizes the control, the grid, the default panel
        /// and the image alike. Member hiding is resolved at compile time, so this runs only when
        /// set through a BookCover reference; setting Height through a FrameworkElement reference
        /// changes the control alone.
        /// </summary>
        public new double Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
                this.gridMain.Height = value;
                this.spDefault.Height = value;
                this.imgCover.Height = value;
            }
        }

        /// <summary>
        /// Same pattern as Height: a value set through a BookCover reference is copied to the grid,
        /// the default panel and the image.
        /// </summary>
        public new double Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
                this.gridMain.Width = value;
                this.spDefault.Width = value;
                this.imgCover.Width = value;
            }
        }
        public string BookId
        {
            get { return (string)GetValue(BookIdProperty); }
            set { SetValue(BookIdProperty, value); }
        }

        /// <summary>
        /// Defaults to "", which ShowCover ignores. The callback runs only when the value actually
        /// changes, so assigning the same key again does not reload the cover.
        /// </summary>
        private static readonly DependencyProperty SourceProperty =
          DependencyProperty.Register("Source", typeof(string),
          typeof(BookCover), new PropertyMetadata("", new PropertyChangedCallback(SourceChanged)));
        /// <summary>
        /// Holds the most recent cover download; each ShowCover run that needs a download replaces
        /// it.
        /// </summary>
        private Util.Download.BookObjectDownloadUpload bookObjectDownload = null;
        /// <summary>
        /// Set on press and cleared on every release, so a release on the image only acts when the
        /// press also started on it.
        /// </summary>
        private bool coverLeftBtnDown = false;

        private static void SourceChanged(DependencyObject obj, DependencyPropertyChangedEventArgs r)
        {
            BookCover cover = (BookCover)obj;
            cover.ShowCover();
        }
        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        #endregion

        #region 状态栏

        /// <summary>
        /// The default "none" matches no branch in ShowStatusBar, so a new cover starts with the
        /// status area hidden.
        /// </summary>
        private static readonly DependencyProperty StatusProperty =
          DependencyProperty.Register("Status", typeof(string),
          typeof(BookCover),
          new PropertyMetadata("none", new PropertyChangedCallback(StatusChanged)));
        private static void StatusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs r)
        {
            BookCover cover = obj as BookCover;
            if (cover == null)
                return;
            cover.ShowStatusBar();
        }

        public string Status
        {
            get
            {
                return (string)GetValue(StatusProperty);
            }
            set
            {
                SetValue(StatusProperty, value);
            }
        }

        #endregion

        #region 是否是推荐教材
        /// <summary>
        /// Only a change to true swaps in the recommended layout; a change to false leaves both
        /// grids' visibility as it is.
        /// </summary>
        public static readonly DependencyProperty IsRecommendProperty =
          DependencyProperty.Register("IsRecommend", typeof(bool),
          typeof(BookCover),
          new PropertyMetadata(false, new PropertyChangedCallback(IsRecommendChanged)));

        private static void IsRecommendChanged(DependencyObject obj, DependencyPropertyChangedEventArgs r)
        {
            BookCover cover = obj as BookCover;
            if (cover == null)
                return;
            if (cover.IsRecommend)
            {
                cover.recommandGird.Visibility = Visibility.Visible;
                cover.normalGird.Visibility = Visibility.Hidden;
            }
        }

        public bool IsRecommend
        {
            get
            {
                return (bool)GetValue(IsRecommendProperty);
            }
            set
            {
                SetValue(IsRecommendProperty, value);
            }
        }

        #endregion

        #region 界面事件处理  
        /// <summary>
        /// Bubbling routed event raised by BtnStatus_Click; its args carry the clicked button's
        /// status tag.
        /// </summary>
        private static readonly RoutedEvent BookCoverBtnClickEvent =
               EventManager.RegisterRoutedEvent("BookCoverBtnClick",
               RoutingStrategy.Bubble, typeof(EventHandler<BookCoverBtnClickEventArgs>),
               typeof(BookCover));
        public event EventHandler<BookCoverBtnClickEventArgs> BookCoverBtnClick
        {
            add { AddHandler(BookCoverBtnClickEvent, value); }
            remove { RemoveHandler(BookCoverBtnClickEvent, value); }
        }
        /// <summary>
        /// Bubbling routed event registered with RecommendBtnClickEventArgs; listeners attach
        /// through RecommendBtnClick.
        /// </summary>
        private static readonly RoutedEvent RecommendBtnClickEvent =
             EventManager.RegisterRoutedEvent("RecommendBtnClick",
             RoutingStrategy.Bubble, typeof(EventHandler<RecommendBtnClickEventArgs>),
             typeof(BookCover));
        public event EventHandler<RecommendBtnClickEventArgs> RecommendBtnClick
        {
            add { AddHandler(RecommendBtnClickEvent, value); }
            remove { RemoveHandler(RecommendBtnClickEvent, value); }
        }
        #endregion
        #region Life Circle
        /// <summary>
        /// Creating an existing directory does nothing, and any failure is only logged, so the
        /// control is still constructed even when the cache folder cannot be made.
        /// </summary>
        public BookCover()
        {
            InitializeComponent();

            Unloaded += BookCover_Unloaded;

            try
            {
                System.IO.Directory.CreateDirectory(BOOK_COVER_PATH);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Unloading the control calls Dispose.
        /// </summary>
        private void BookCover_Unloaded(object sender, RoutedEventArgs e)
        {
            this.Dispose();
        }

        #endregion
        #region 显示封面
        /// <summary>
        /// Chooses one of three image sources from Source; an empty Source returns before any state
        /// changes. In the "defult" branch only imgCover gets the placeholder, and
        /// recommandImgCover keeps whatever it showed before.
        /// </summary>
        public void ShowCover()
        {
            if (string.IsNullOrEmpty(Source))
                return;
            IsEmpty = false;
            if (Source == "defult")
            {
                IsEmpty = true;
                this.imgCover.Source = GetImage("pack://application:,,,/melnetor.sdk.digiBook;component/Resources/defultBook.png");
                imgCover.Visibility = Visibility.Visible;
            }
            else if (!Source.Contains("cover"))
            {
                recommandImgCover.Source = GetImage(DigiBook.LANTEVAN.Utils.Constants.Constant.LANTEVANCoverUrl + Source);
                this.imgCover.Source = GetImage(DigiBook.LANTEVAN.Utils.Constants.Constant.LANTEVANCoverUrl + Source);
                imgCover.Visibility = Visibility.Visible;
            }
            else
            {
                // A value containing "cover", for example "books/cover/123.jpg", maps to "123.jpg"
                // inside the cache folder; an existing file there is shown without any download.
                string sourceLocalFile = GetLocalCoverPath(Source);
                if (System.IO.File.Exists(sourceLocalFile))
                {
                    recommandImgCover.Source = GetImage(sourceLocalFile);
                    this.imgCover.Source = GetImage(sourceLocalFile);
                    imgCover.Visibility = Visibility.Visible;
                }
                else
                {
                    // The download is posted to the dispatcher, so it starts after the current
                    // work on the UI thread finishes. It uses Source as the object key in the
                    // resource bucket and the cache path as the destination.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        var bookObjects = new List<BookObject>();

                        BookObject bookObject = new BookObject();
                        bookObject.UserData = BookId;
                        bookObject.ObsInfo = new ObsInfo();
                        bookObject.ObsInfo.BucketName = Bussiness.DigiContants.ResourceBucketName;
                        bookObject.ObsInfo.ObjectKey = Source;
                        bookObject.ObsInfo.DownloadUploadFile = sourceLocalFile;
                        bookObjects.Add(bookObject);

                        // Creates the "cover" download with no progress reporting. Subscribing
                        // before Start lets BookObjectDownload_DownloadCompleted receive the
                        // outcome, which reloads the image on success.
                        bookObjectDownload = BookDownloadEngine.CreateBookObjectDownloadWithoutProgressReport("cover", bookObjects);
                        bookObjectDownload.DownloadUploadCompleted += BookObjectDownload_DownloadCompleted;
                        bookObjectDownload.Start();
                    }));

                }

            }
           

        }

        /// <summary>
        /// Maps the Status string onto the status controls. "updated" is checked first and shows
        /// only the update button; every other value hides the update button and configures
        /// btnStatus.
        /// </summary>
        private void ShowStatusBar()
        {
            string strStatus = this.Status;

            if (strStatus == "updated")
            {
                btnUpdate.Visibility = Visibility.Visible;
                cStatus.Visibility = Visibility.Hidden;
                btnUpdate.Tag = strStatus;
                btnUpdate.ToolTip = "更新教材";
            }
            else
            {
                string strTooltip = "";
                SolidColorBrush colorBrush = new SolidColorBrush();
                string strTag = "";
                string strContent = "";
                //添加一个hover图标
                string strImageHover = "";

                btnUpdate.Visibility = Visibility.Hidden;
                Visibility visibility = Visibility.Visible;

                if (strStatus == "exceptional")
                {
                    visibility = Visibility.Visible;
                    strTooltip = "下载教材异常，请重新下载";
                    colorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#DF0086"));
                    strContent = "下载异常";
                    strImageHover = "pack://application:,,,/melnetor.sdk.digiBook;component/Resources/bookstore/联合 93@2x.png";
                    strTag = "exceptional";
                }
                else if (strStatus == "part_finished" || strStatus == "online")
                {
                    visibility = Visibility.Visible;
                    strTooltip = "继续下载教材其他章节";
                    colorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF7700"));
                    strContent = "继续下载";
                    strImageHover = "pack://application:,,,/melnetor.sdk.digiBook;component/Resources/bookstore/联合 95@2x.png";
                    strTag = "part_finished";
                }
                else if (strStatus == "updated")
                {
                    visibility = Visibility.Visible;
                    strTooltip = "更新教材";
                    colorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#D40000"));
                    strContent = "需要更新";
                    strImageHover = "pack://application:,,,/melnetor.sdk.digiBook;component/Resources/bookstore/联合 93_1@2x.png";
                    strTag = "updated";
                }
                else if (strStatus == "removed")
                {
                    visibility = Visibility.Visible;
                    strTooltip = "教材已下架";
                    colorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#161616"));
                    strContent = "已下架";
                    strImageHover = "pack://application:,,,/melnetor.sdk.digiBook;component/Resources/bookstore/组 10732@2x.png";
                    strTag = "removed";
                }
                else
                {
                    visibility = Visibility.Hidden;
                }
                cStatus.Visibility = visibility;
                btnStatus.ToolTip = strTooltip;
                btnStatus.Background = colorBrush;
                btnStatus.Content = strContent;
                btnStatus.HoverImagePath = strImageHover;
                btnStatus.Tag = strTag;
            }
        }

        #endregion

        /// <summary>
        /// Shared by GetImage and GetImageLogo; each call replaces it with a new bitmap, which is
        /// also returned.
        /// </summary>
        BitmapImage bitmap;
        /// <summary>
        /// Decodes at a fixed 280 by 360 pixels. An existing file path is read fully into memory,
        /// and with OnLoad caching the pixels are decoded during EndInit, so the stream can be
        /// closed straight after. Any other string is used as a URI, such as a pack URI or a web
        /// address.
        /// </summary>
        public BitmapImage GetImage(string imagePath)
        {
            bitmap = new BitmapImage();

            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.DecodePixelWidth = 280;
            bitmap.DecodePixelHeight = 360;

            try
            {

                if (File.Exists(imagePath))
                {
                    using (Stream stream = new MemoryStream(File.ReadAllBytes(imagePath)))
                    {
                        bitmap.StreamSource = stream;
                        bitmap.EndInit();
                        // Freezing makes the bitmap read-only, so it can be used from threads
                        // other than the one that created it.
                        bitmap.Freeze();
                    }
                }
                else
                {
                    bitmap.UriSource = new Uri(imagePath);
                    bitmap.EndInit();
                    bitmap.Freeze();
                }

            }

            catch (Exception)
            {
            }

            return bitmap;
        }

        /// <summary>
        /// Same loading steps as GetImage, but decodes at 24 by 24 pixels.
        /// </summary>
        public BitmapImage GetImageLogo(string imagePath)
        {
            bitmap = new BitmapImage();

            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.DecodePixelWidth = 24;
            bitmap.DecodePixelHeight = 24;

            try
            {

                if (File.Exists(imagePath))
                {
                    using (Stream stream = new MemoryStream(File.ReadAllBytes(imagePath)))
                    {
                        bitmap.StreamSource = stream;
                        bitmap.EndInit();
                        bitmap.Freeze();
                    }
                }
                else
                {
                    bitmap.UriSource = new Uri(imagePath);
                    bitmap.EndInit();
                    bitmap.Freeze();
                }

            }

            catch (Exception)
            {
            }

            return bitmap;
        }

        #region 下载回调
        /// <summary>
        /// Only SUCCESS updates the images; every other state is just written to the console.
        /// Source is read again when the download finishes, so the path follows the current Source
        /// value, not the one that started the download.
        /// </summary>
        private void BookObjectDownload_DownloadCompleted(object sender, DownloadUploadCompletedEventArgs args)
        {
            if (args.State == DownloadUploadCompleteState.SUCCESS)
            {
                // Image controls must be updated on the control's thread, so the update is posted
                // through the dispatcher whatever thread raises the completion event.
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        this.recommandImgCover.Source = GetImage(GetLocalCoverPath(Source));
                        this.imgCover.Source = GetImage(GetLocalCoverPath(Source));

                        imgCover.Visibility = Visibility.Visible;
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex);
                    }
                }));
            }
            else if (args.State == DownloadUploadCompleteState.NONET)
            {
                Console.WriteLine("download cover state " + args.State.ToString());
            }
            else
            {
                Console.WriteLine("download state " + args.State.ToString());
            }
        }
        #endregion

        #region 工具方法
        /// <summary>
        /// Reports whether the cache file derived from the current Source exists.
        /// </summary>
        private bool IsLocalExist()
        {
            return System.IO.File.Exists(GetLocalCoverPath(Source));
        }

        /// <summary>
        /// Keeps only the text after the last slash, after turning backslashes into forward
        /// slashes. For example, "a\b\c.jpg" becomes "a/b/c.jpg", then "c.jpg", then the cache
        /// folder plus "\c.jpg". Null, empty, or a value with no separator such as "cover.jpg"
        /// returns "".
        /// </summary>
        private string GetLocalCoverPath(string cover)
        {
            if (string.IsNullOrEmpty(cover))
                return "";

            cover = cover.Replace('\\', '/');
            int index = cover.LastIndexOf('/');
            if (index < 0)
                return "";

            string localCover = BOOK_COVER_PATH + @"\" + cover.Substring(index + 1);
            return localCover;
        }
        #endregion

        /// <summary>
        /// Raises BookCoverBtnClick with the button's tag after permission checks. A null tag stops
        /// here, but the empty tag left by a hidden status still passes through.
        /// </summary>
        private void BtnStatus_Click(object sender, RoutedEventArgs e)
        {
            BookReader.WPF.Controls.ImageButton imageButton = sender as BookReader.WPF.Controls.ImageButton;
            if (imageButton == null)
                return;
            if (imageButton.Tag == null)
            {
                return;
            }

            string status = imageButton.Tag.ToString();

            #region 判断学生是否有权限下载
            //游客登录
            if (Rostrum.BusinessContext.BusinessContext.CurrentUser.UserName == "游客")
            {
                // Guest accounts are checked with an empty argument. When no permission delegate
                // is registered, the check is skipped and the click goes through.
                if (DigiSDKContext.dlgReadPermissionCheck != null && !DigiSDKContext.dlgReadPermissionCheck(""))
                {
                    return;
                }
            }
            //老师登录是不会限制
            if (Rostrum.BusinessContext.BusinessContext.CurrentUser.UserRole?.ToLower() == "student")
            {
                if (status == "updated")//是否有权限下载
                {
                    if (DigiSDKContext.dlgReadPermissionCheck != null && !DigiSDKContext.dlgReadPermissionCheck("下载"))
                    {
                        return;
                    }
                }
                else
                {
                    if (DigiSDKContext.dlgReadPermissionCheck != null && !DigiSDKContext.dlgReadPermissionCheck(""))
                    {
                        return;
                    }
                }
            }
            #endregion 判断学生是否有权限下载 End

            //触发事件
            BookCoverBtnClickEventArgs arg = new BookCoverBtnClickEventArgs(BookCoverBtnClickEvent, this);
            // The receiver tells the actions apart by this tag, for example "exceptional",
            // "part_finished", "removed" or "updated".
            arg.Tag = status;
            this.RaiseEvent(arg);
        }
        /// <summary>
        /// Only records the press; ImgCover_MouseLeftButtonUp acts on it.
        /// </summary>
        private void ImgCover_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            coverLeftBtnDown = true;
        }
        /// <summary>
        /// Runs the student and guest check first, then sends one of three messages, but only if
        /// the press began on the image.
        /// </summary>
        private void ImgCover_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            #region 预判下课文学生是否有权限
            if (Rostrum.BusinessContext.BusinessContext.CurrentUser.UserRole?.ToLower() == "student")
            {
                if (sender is Image)
                {
                    //替换封面不用判断
                    Book book = ((sender as Image).DataContext) as Book;
                    // A click on the placeholder image skips the permission check, so it can
                    // always lead to the book store.
                    if ((sender as Image).Source.ToString() == "pack://application:,,,/melnetor.sdk.digiBook;component/Resources/defultBook.png")
                    {
                    }
                    else if (Rostrum.BusinessContext.BusinessContext.CurrentUser.UserName == "游客")
                    {
                        if (DigiSDKContext.dlgReadPermissionCheck != null && !DigiSDKContext.dlgReadPermissionCheck(""))
                        {
                            return;
                        }
                    }
                }
            }
            #endregion
            if (coverLeftBtnDown)
            {
                // IsEmpty is set in ShowCover and is true only while Source is "defult", so
                // clicks on the placeholder go to the book store.
                if (IsEmpty)
                {
                    MessagingCenter.Send<object, string>(this, "ToBookStore", "");
                }
                else if (IsRecommend)
                {
                    // A recommended book is sent with its Uuid cleared on the DataContext Book.
                    // The message text is BookId plus "Online".
                    var book = (this.DataContext as Book);
                    book.Uuid = null;
                    MessagingCenter.Send<object, string>(this.DataContext, "RecommendBtnClick", BookId + "Online");
                }
                else
                {
                    // Opens an owned book. The tag comes from the Status of the Book bound to the
                    // clicked image: "removed" and "exceptional" pass through, and anything else
                    // becomes "book".
                    var openbook = new BookOpenAgrs();
                    openbook.BookOpenWay = OpenWay.Book;
                    if (((((sender as Image).DataContext) as Book).Status) == "removed")
                        openbook.Tag = "removed";
                    else if (((((sender as Image).DataContext) as Book).Status) == "exceptional")
                        openbook.Tag = "exceptional";
                    else
                        openbook.Tag = "book";//表示打开的是教材
                    MessagingCenter.Send<BookCover, BookOpenAgrs>(this, "BookCoverClick", openbook);
                }

            }
            // Cleared after every release, even when the permission check returned earlier, so the
            // next release needs a new press.
            coverLeftBtnDown = false;
        }

        private void ImgUpdate_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }


        public void Dispose()
        {
        }

        /// <summary>
        /// Asks for a chapter download of a recommended book. Only students are checked, with the
        /// download argument; if allowed, it sends BookId plus "DownloadChapter", for example
        /// "42DownloadChapter".
        /// </summary>
        private void RecClick_Click(object sender, RoutedEventArgs e)
        {
            #region 判断学生是否有权限下载
            if (Rostrum.BusinessContext.BusinessContext.CurrentUser.UserRole?.ToLower() == "student")
            {
                if (DigiSDKContext.dlgReadPermissionCheck != null && !DigiSDKContext.dlgReadPermissionCheck("下载"))
                {
                    return;
                }
            }
            #endregion 判断学生是否有权限下载 End
            MessagingCenter.Send<object, string>(this.DataContext, "RecommendBtnClick", BookId + "DownloadChapter");

        }
    }


    /// <summary>
    /// Routed event args for BookCoverBtnClick; Tag holds the status string of the clicked button.
    /// </summary>
    public class BookCoverBtnClickEventArgs : RoutedEventArgs
    {
        public BookCoverBtnClickEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }

        public String Tag { get; set; }
    }
    /// <summary>
    /// Routed event args for RecommendBtnClick, with a free-form string Tag.
    /// </summary>
    public class RecommendBtnClickEventArgs : RoutedEventArgs
    {
        public RecommendBtnClickEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }

        public String Tag { get; set; }
    }
}
