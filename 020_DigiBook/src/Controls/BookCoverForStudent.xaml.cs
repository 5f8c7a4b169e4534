/*
 * Displays one book cover tile in a student view. Setting Source loads the cover in one of three
 * ways: from a base URL joined to the Source text, from a cached file under the application's
 * Cache\Book folder, or by queuing a download into that folder and loading the file when the
 * download completes. Status and IsRecommend decide which of the recommend, normal and downloading
 * grids is visible. Clicks on the status button, the recommend button and the cover images may
 * first call the optional read-permission delegate for guest or student users. They then raise a
 * bubbling routed event or send a MessagingCenter message carrying the DataContext.
 */
using Rostrum.BusinessContext;
using DigiBook.Bussiness;
using DigiBook.Entity;
using static DigiBook.LANTEVAN.Utils.Constants;
using DigiBook.SDK.Context;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Util.DB.Entity;
using Util.Download;
using Util.Download.Entity;
using static Util.Download.BookDownloadEngine;

namespace DigiBook.Controls
{
    /// <summary>
    /// BookCoverForStudent.xaml 的交互逻辑
    /// </summary>
    public partial class BookCoverForStudent : UserControl,IDisposable
    {
        /// <summary>
        /// Holds the last image built by GetImage. Each call replaces it, so after ShowCover it
        /// refers to the bitmap given to imgCover, not the one given to recommandImgCover.
        /// </summary>
        private BitmapImage bitmap;

        /// <summary>
        /// 获取和设置
        /// </summary>
        public object ToolTip
        {
            // Hides the inherited ToolTip and forwards it to the cover image, so the tip is
            // attached to the image element rather than to the control itself.
            get { return this.imgCover.ToolTip; }
            set { this.imgCover.ToolTip = value; }
        }

        /// <summary>
        /// 获取和设置高度
        /// </summary>
        public new double Height
        {
            get { return base.Height; }
            set
            {
                // The value is also pushed to the main grid and the cover image so the picture
                // follows the tile size. Because the property is hidden with new, setting Height
                // through a FrameworkElement reference reaches only the base property and skips
                // these two lines.
                base.Height = value;
                this.gridMain.Height = value;
                this.imgCover.Height = value;
            }
        }

        /// <summary>
        /// 获取和设置宽度
        /// </summary>
        public new double Width
        {
            get { return base.Width; }
            set
            {
                // Same forwarding as Height: the grid and the image get the width only when it is
                // set through this class's type.
                base.Width = value;
                this.gridMain.Width = value;
                this.imgCover.Width = value;
            }
        }

       /// <summary>
       /// 图书编号
       /// </summary>
        public static readonly DependencyProperty BookIdProperty =
            DependencyProperty.Register("BookId", typeof(string), typeof(BookCoverForStudent), new PropertyMetadata(""));

        /// <summary>
        /// 获取和设置图书编号
        /// </summary>
        public string BookId
        {
            get => (string)GetValue(BookIdProperty);
            set => SetValue(BookIdProperty, value);
        }

        /// <summary>
        /// 获取和设置图片地址
        /// </summary>
        private static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(string), typeof(BookCoverForStudent),
                new PropertyMetadata("", new PropertyChangedCallback(SourceChanged)));
        /// <summary>
        /// Runs whenever Source changes value, so each new path reloads the cover. Assigning the
        /// same string again does not call ShowCover.
        /// </summary>
        private static void SourceChanged(DependencyObject obj, DependencyPropertyChangedEventArgs r)
        {
            BookCoverForStudent uc = (BookCoverForStudent)obj;
            uc.ShowCover();
        }

        /// <summary>
        /// 获取和设置图片地址
        /// </summary>
        public string Source
        {
            get => (string)GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        
        /// <summary>
        /// 获取和设置状态
        /// </summary>
        private static readonly DependencyProperty StatusProperty =
            DependencyProperty.Register("Status", typeof(string), typeof(BookCoverForStudent),
                new PropertyMetadata("none", new PropertyChangedCallback(StatusChanged)));
        /// <summary>
        /// A Status change only re-evaluates grid visibility. It does not reload the image.
        /// </summary>
        private static void StatusChanged(DependencyObject obj, DependencyPropertyChangedEventArgs r)
        {
            BookCoverForStudent uc = obj as BookCoverForStudent;
            if (uc == null)
                return;
            uc.ShowStatusBar();
        }

        public string Status
        {
            get => (string)GetValue(StatusProperty);
            set => SetValue(StatusProperty, value);
        }

        /// <summary>
        /// 获取和设置是否推荐
        /// </summary>
        public static readonly DependencyProperty IsRecommendProperty =
            DependencyProperty.Register("IsRecommend", typeof(bool), typeof(BookCoverForStudent),
                new PropertyMetadata(false, new PropertyChangedCallback(IsRecommendChanged)));
        private static void IsRecommendChanged(DependencyObject obj, DependencyPropertyChangedEventArgs r)
        {
            BookCoverForStudent uc = obj as BookCoverForStudent;
            if (uc == null)
                return;

            // Only the true case is handled here. Setting IsRecommend back to false leaves the
            // grids as they are until ShowStatusBar runs after a Status change.
            if (uc.IsRecommend)
            {
                uc.recommandGird.Visibility = Visibility.Visible;
                uc.normalGird.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// 获取和设置是否推荐
        /// </summary>
        public bool IsRecommend
        {
            get => (bool)GetValue(IsRecommendProperty);
            set => SetValue(IsRecommendProperty, value);
        }

        /// <summary>
        /// 图书点击事件
        /// </summary>
        private static readonly RoutedEvent BookCoverBtnClickEvent = EventManager.RegisterRoutedEvent(
            "BookCoverBtnClick",
            RoutingStrategy.Bubble,
            typeof(EventHandler<BookCoverForStudentBtnClickEventArgs>),
            typeof(BookCoverForStudent)); 
        public event RoutedEventHandler BookCoverBtnClick
        {
            // CLR wrapper over the bubbling routed event, so parents can subscribe in code or
            // XAML. It is raised by BtnStatus_Click.
            add { this.AddHandler(BookCoverBtnClickEvent, value); }
            remove { this.RemoveHandler(BookCoverBtnClickEvent, value); }
        }

        /// <summary>
        /// 推荐图书点击事件
        /// </summary>
        private static readonly RoutedEvent RecommendBtnClickEvent = EventManager.RegisterRoutedEvent(
            "RecommendBtnClick",
            RoutingStrategy.Bubble,
            typeof(EventHandler<BookCoverForStudentRecommendBtnClickEventArgs>),
            typeof(BookCoverForStudent));
        public event RoutedEventHandler RecommendBtnClick
        {
            // Wrapper for the event raised by RecClick_Click after its permission check passes.
            add { this.AddHandler(RecommendBtnClickEvent, value); }
            remove { this.RemoveHandler(RecommendBtnClickEvent, value); }
        }

        public BookCoverForStudent()
        {
            InitializeComponent();
            // Dispose is tied to Unloaded, so any cleanup placed there runs when the control
            // leaves the visual tree.
            this.Unloaded += BookCover_Unloaded;
            try
            {
                // Makes sure the cover cache folder exists before a download writes into it.
                // CreateDirectory does nothing if the folder is already there, and a failure is
                // only logged, so the control is still built.
                Directory.CreateDirectory(BOOK_COVER_PATH);
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        private void BookCover_Unloaded(object sender, RoutedEventArgs e)
        {
            Dispose();
        }

        static NLog.Logger logger = NLog.LogManager.GetLogger(typeof(BookCoverForStudent).FullName);

        /// <summary>
        /// Cache folder under the executable's start directory. GetLocalCoverPath keeps only the
        /// file name, so covers with the same file name in different server folders map to one
        /// local file.
        /// </summary>
        private static readonly string BOOK_COVER_PATH = System.Windows.Forms.Application.StartupPath + "\\Cache\\Book";

        /// <summary>
        /// Keeps the download started by ShowCover referenced. Each new download replaces it.
        /// </summary>
        private BookObjectDownloadUpload bookObjectDownload = null;

        public void ShowCover()
        {
            // An empty or null Source returns early and leaves whatever image is already shown.
            if (string.IsNullOrEmpty(Source))
            {
                return;
            }
            // A Source without "cover" in it is treated as relative to Constant.LANTEVANCoverUrl.
            // For example, "a/b.jpg" is loaded from that base followed by "a/b.jpg". Each image
            // control gets its own bitmap.
            if (!Source.Contains("cover"))
            {
                //如果为图书课本接口
                recommandImgCover.Source = GetImage(Constant.LANTEVANCoverUrl + Source);
                imgCover.Source = GetImage(Constant.LANTEVANCoverUrl + Source);
                imgCover.Visibility = Visibility.Visible;
            }
            else
            {
                // A Source containing "cover" is treated as an object key, and the cache file is
                // named after its last segment. For example, "books/cover/12.png" maps to
                // Cache\Book\12.png.
                string sourceLocalFile = GetLocalCoverPath(Source);
                if (File.Exists(sourceLocalFile))
                {
                    //如果有图书课本
                    recommandImgCover.Source = GetImage(sourceLocalFile);
                    imgCover.Source = GetImage(sourceLocalFile);
                    imgCover.Visibility = Visibility.Visible;
                }
                else
                {
                    #region 下载数字图书封面
                    // The download is set up in a queued dispatcher callback, so it runs after the
                    // current property change has finished. Source and BookId are read when the
                    // callback runs, not when it was queued.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        List<BookObject> listBookObject = new List<BookObject>();
                        BookObject bookObject = new BookObject();
                        // BookId travels as UserData, and the object is saved straight to the
                        // cache path, where both the completion handler and later ShowCover calls
                        // look for it.
                        bookObject.UserData = this.BookId;
                        bookObject.ObsInfo = new ObsInfo();
                        bookObject.ObsInfo.BucketName = DigiContants.ResourceBucketName;
                        bookObject.ObsInfo.ObjectKey = Source;
                        bookObject.ObsInfo.DownloadUploadFile = sourceLocalFile;
                        listBookObject.Add(bookObject);
                        bookObjectDownload = BookDownloadEngine.CreateBookObjectDownloadWithoutProgressReport("cover", listBookObject);
                        // The handler is attached before Start, so a download that finishes
                        // quickly still reports completion here.
                        bookObjectDownload.DownloadUploadCompleted += BookObjectDownload_DownloadCompleted;
                        bookObjectDownload.Start();
                    }));
                    #endregion
                }
            }
        }

        /// <summary>
        /// 设置状态面板
        /// </summary>
        private void ShowStatusBar()
        {
            // IsRecommend takes priority over Status. A recommended tile shows only the recommend
            // grid, whatever its status is.
            string status = Status;
            if(IsRecommend)
            {
                recommandGird.Visibility = Visibility.Visible;
                normalGird.Visibility = Visibility.Hidden;
                DownloadingGird.Visibility = Visibility.Hidden;
            }
            // 已下载未更新
            else if (status == "finished" || status == "part_finished" || status == "updated" || status == "online")
            {
                // The statuses finished, part_finished, updated and online count as available and
                // hide the downloading grid. Any other value, including the default "none" or
                // null, falls to the else branch, which shows the downloading grid over the normal
                // one.
                recommandGird.Visibility = Visibility.Hidden;
                normalGird.Visibility = Visibility.Visible;
                DownloadingGird.Visibility = Visibility.Hidden;
            }
            // 未下载
            else
            {
                recommandGird.Visibility = Visibility.Hidden;
                normalGird.Visibility = Visibility.Visible;
                DownloadingGird.Visibility = Visibility.Visible;
            }
        }

        public BitmapImage GetImage(string imagePath)
        {
            // Builds a frozen bitmap from a local file or, when no file exists at that path, from
            // the path read as a URI.
            bitmap = new BitmapImage();
            bitmap.BeginInit();
            // OnLoad decodes the whole image during EndInit, so the MemoryStream can be disposed
            // right afterwards. Because the file was read into memory, no handle to the cache file
            // remains open.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            // With both decode sizes set, WPF scales the image to exactly 280 by 360 pixels and
            // does not keep the source aspect ratio.
            bitmap.DecodePixelWidth = 280;
            bitmap.DecodePixelHeight = 360;
            // Any exception raised inside this block, such as one thrown by new Uri for a relative
            // path, is swallowed, and the bitmap is returned in whatever state it reached.
            try
            {
                if (File.Exists(imagePath))
                {
                    using (Stream stream = new MemoryStream(File.ReadAllBytes(imagePath)))
                    {
                        bitmap.StreamSource = stream;
                        bitmap.EndInit();
                        // Freezing makes the bitmap read-only and usable from threads other than
                        // the one that created it.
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
        /// The image update is queued on the dispatcher so the UI elements are touched on their own
        /// thread, whatever thread raises this event. The path is recomputed from the current
        /// Source, which may differ from the Source that started the download.
        /// </summary>
        private void BookObjectDownload_DownloadCompleted(object sender, DownloadUploadCompletedEventArgs args)
        {
            if (args.State == DownloadUploadCompleteState.正常结束)
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        recommandImgCover.Source = GetImage(GetLocalCoverPath(Source));
                        imgCover.Source = GetImage(GetLocalCoverPath(Source));
                        imgCover.Visibility = Visibility.Visible;
                    }
                    catch (Exception e)
                    {
                        logger.Error(e);
                    }
                }));
            }
            else if (args.State == DownloadUploadCompleteState.手动结束)
            {
                // Any other end state, 手动结束 included, is only written to the console, and the
                // cover stays as it was.
                Console.WriteLine("download cover state " + args.State.ToString());
            }
            else
            {
                Console.WriteLine("download state " + args.State.ToString());
            }
        }

        /// <summary>
        /// 判断图片是否在本地
        /// </summary>
        /// <returns></returns>
        private bool IsLocalExist()
        {
            // True when the cache file for the current Source exists. An empty or slash-less
            // Source gives "", for which File.Exists returns false.
            return System.IO.File.Exists(this.GetLocalCoverPath(Source));
        }

        /// <summary>
        /// 获取文本封面对应图片的本地路径
        /// </summary>
        /// <param name="cover">存在服务器上的路径</param>
        /// <returns>本地路径</returns>
        private string GetLocalCoverPath(string cover)
        {
            // Empty input gives an empty path rather than the bare cache folder.
            if (string.IsNullOrEmpty(cover))
            {
                return "";
            }
            // Normalising backslashes lets keys use either separator before the last one is
            // searched for.
            cover = cover.Replace('\\', '/');
            int index = cover.LastIndexOf('/');
            // A name with no separator at all also gives "", so only keys containing a slash map
            // into the cache.
            if (index < 0)
            {
                return "";
            }
            string imageLocalPath = BOOK_COVER_PATH + "\\" + cover.Substring(index + 1);
            return imageLocalPath;
        }


        private void BtnStatus_Click(object sender, RoutedEventArgs e)
        {
            // Students and the user named "游客" must pass the read-permission delegate with an
            // empty argument when one is set. A false result cancels the click. If no delegate is
            // set, the click is allowed.
            if (BusinessContext.CurrentUser.UserRole?.ToLower() == "student" || BusinessContext.CurrentUser.UserName == "游客")
            {
                var result = true;
                if (DigiSDKContext.dlgReadPermissionCheck != null)
                {
                    result = DigiSDKContext.dlgReadPermissionCheck("");
                    if (result == false)
                    {
                        return;
                    }
                }
            }
            // Only an ImageButton with a non-null Tag raises the event. Its Tag text is copied
            // into the args so a single handler can tell the buttons apart.
            BookReader.WPF.Controls.ImageButton btn = sender as BookReader.WPF.Controls.ImageButton;
            if (btn == null)
            {
                return;
            }
            if (btn.Tag == null)
            {
                return;
            }
            string statustag = btn.Tag.ToString();

            BookCoverBtnClickEventArgs arg = new BookCoverBtnClickEventArgs(BookCoverBtnClickEvent, this);
            arg.Tag = statustag;
            this.RaiseEvent(arg);
        }

        public void Dispose()
        {
        }

        private void RecClick_Click(object sender, RoutedEventArgs e)
        {
            // Only students are checked. The user "游客" is checked with an empty argument and other
            // students with "下载". Non-students go straight through.
            if (BusinessContext.CurrentUser.UserRole?.ToLower() == "student")
            {
                if (BusinessContext.CurrentUser.UserName == "游客")
                {
                    var result = true;
                    if (DigiSDKContext.dlgReadPermissionCheck != null)
                    {
                        result = DigiSDKContext.dlgReadPermissionCheck("");
                        if (result == false)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    var result = true;
                    if (DigiSDKContext.dlgReadPermissionCheck != null)
                    {
                        result = DigiSDKContext.dlgReadPermissionCheck("下载");
                        if (result == false)
                        {
                            return;
                        }
                    }
                }
            }
            // Subscribers to the "RecommendBtnClick" message receive the DataContext with "All"
            // before the routed event bubbles, so both kinds of listener see the click.
            MessagingCenter.Send(this.DataContext, "RecommendBtnClick", "All");
            BookCoverForStudentRecommendBtnClickEventArgs arg = new BookCoverForStudentRecommendBtnClickEventArgs(RecommendBtnClickEvent, this);
            this.RaiseEvent(arg);
        }

        /// <summary>
        /// 鼠标左键按下
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void recommandImgCover_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Records that the press started on the recommended cover, so the release handler acts
            // only on a press and release that both happen over it.
            coverLeftBtnDown = true;
        }
        private bool coverLeftBtnDown = false;

        /// <summary>
        /// 鼠标左键抬起
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void recommandImgCover_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A release without a matching press, such as one that ends a drag onto the image,
            // only clears the flag.
            if (coverLeftBtnDown)
            {
                if (BusinessContext.CurrentUser.UserName == "游客")
                {
                    var result = true;
                    if (DigiSDKContext.dlgReadPermissionCheck != null)
                    {
                        result = DigiSDKContext.dlgReadPermissionCheck("");
                        if (result == false)
                        {
                            return;
                        }
                    }
                }
                else if (BusinessContext.CurrentUser.UserRole?.ToLower() == "student")
                {
                    var book = (sender as Image).DataContext as Book;
                    if (BusinessContext.CurrentUser.UserName == "游客")
                    {
                        var result = true;
                        if (DigiSDKContext.dlgReadPermissionCheck != null)
                        {
                            result = DigiSDKContext.dlgReadPermissionCheck("");
                            if (result == false)
                            {
                                return;
                            }
                        }
                    }
                }
                // A recommended tile sends the same "RecommendBtnClick" message as the recommend
                // button. Any other tile asks for an online open with Tag "removed" for a removed
                // book and "book" otherwise.
                if (this.IsRecommend)
                {
                    MessagingCenter.Send(this.DataContext, "RecommendBtnClick","All");
                }
                else
                {
                    BookOpenAgrs openArgs = new BookOpenAgrs()
                    {
                        BookOpenWay = Entity.OpenWay.OnLine
                    };
                    openArgs.Tag = ((sender as Image).DataContext as Book).Status == "removed" ? "removed" : "book";
                    // A new BookCover carrying this DataContext acts as the sender, so subscribers
                    // registered for BookCover senders receive the message.
                    BookCover bookCover = new BookCover();
                    bookCover.DataContext = this.DataContext;
                    MessagingCenter.Send<BookCover, BookOpenAgrs>(bookCover, "BookCoverClick", openArgs);
                }
            }
            // Cleared once the release is handled, so the next release needs a fresh press.
            coverLeftBtnDown = false;
        }

        private void ImgCover_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Acts on press, not release. Guests are checked with an empty argument. Students are
            // checked with "阅读" only when the book status is finished, part_finished or updated.
            // Other users are not checked.
            if (BusinessContext.CurrentUser.UserName == "游客")
            {
                var result = true;
                if (DigiSDKContext.dlgReadPermissionCheck != null)
                {
                    result = DigiSDKContext.dlgReadPermissionCheck("");
                    if (result == false)
                    {
                        return;
                    }
                }
            }
            else if (BusinessContext.CurrentUser.UserRole?.ToLower() == "student")
            {
                var book = (sender as Image).DataContext as Book;
                if (BusinessContext.CurrentUser.UserName == "游客")
                {
                    var result = true;
                    if (DigiSDKContext.dlgReadPermissionCheck != null)
                    {
                        result = DigiSDKContext.dlgReadPermissionCheck("");
                        if (result == false)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    if (book.Status == "finished" || book.Status == "part_finished" || book.Status == "updated")
                    {
                        var result = true;
                        if (DigiSDKContext.dlgReadPermissionCheck != null)
                        {
                            result = DigiSDKContext.dlgReadPermissionCheck("阅读");
                            if (result == false)
                            {
                                return;
                            }
                        }
                    }
                }
                
            }
            // The argument is BookId followed by "Online". For example, BookId "B12" sends
            // "B12Online".
            MessagingCenter.Send(this.DataContext, "RecommendBtnClick", BookId + "Online");
        }

        private void ImgCover_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            
        }
    }

    /// <summary>
    /// 表示BookCover控件按钮的事件类
    /// </summary>
    public class BookCoverForStudentBtnClickEventArgs : RoutedEventArgs 
    {
        public BookCoverForStudentBtnClickEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {

        }
        /// <summary>
        /// Filled from the ImageButton's Tag by BtnStatus_Click.
        /// </summary>
        public string Tag { get; set; }
    }

    /// <summary>
    /// 表示BookCoverForStudent推荐控件按钮的事件类
    /// </summary>
    public class BookCoverForStudentRecommendBtnClickEventArgs : RoutedEventArgs
    {
        public BookCoverForStudentRecommendBtnClickEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {

        }
        /// <summary>
        /// RecClick_Click does not set this property, so handlers of that event see null.
        /// </summary>
        public string Tag { get; set; }
    }
}
