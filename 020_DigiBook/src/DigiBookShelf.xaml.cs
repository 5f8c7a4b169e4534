/*
 * Drives a WPF book shelf and store view. The constructor sets a new DigiBookShelfViewModel as
 * DataContext, then wires MessagingCenter, MessageHub and DigiNotifier handlers and LANTEVAN SDK
 * callbacks that open, download and refresh books. IsSelectedBookShelf switches between the shelf
 * grid and the store tab grid and then calls SwitchShelf. The two busy flags,
 * isOpeningLANTEVANBook and isDowndingMELNETORBook, share one setter path: it raises
 * BookShelfStatusChangedToEvent, sets VM.IsBusy and toggles the loading overlay. The
 * RecommendBtnClick handler turns a tag and a Book into one action for
 * DownloadBookTrigerByBtnGroup. Some handlers are registered once per process behind
 * DataSDK.hasSubscribed, and the static members are shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Threading;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using Util.DB;
using Util.DB.Entity;
using Util.Http;
using DigiBook.Controls;
using DigiBook.Dialog;
using DigiBook.Entity;
using DigiBook.Bussiness;
using DigiBook.SDK.Context;
using NLog;
using DigiBook.DataTrack;
using DigiBook.Entity.DataTrack;
using DigiBook.Utils;
using Util;
using Newtonsoft.Json;
using MyMessageHub;
using DataSDK = DigiBook.SDK.Context.DigiSDKContext;

namespace DigiBook
{
    /// <summary>
    /// DigiBookShelf.xaml 的交互逻辑
    /// </summary>
    /// 
    [TemplatePart(Name = BuryPart, Type = typeof(DigiBookShelf))]
    public partial class DigiBookShelf : UserControl
    {
        #region LANTEVAN

        /// <summary>
        /// Win32 FindWindow looks up a top-level window by class name and title and returns its
        /// handle, or zero when no window matches.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        extern static int FindWindow(string lpClassName, string lpWindowName);

        //在需要启动另一个程序时调用
        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        #endregion
        /// <summary>
        /// These events are static, so handlers are attached to the class rather than to one shelf
        /// and keep receiving events from every instance.
        /// </summary>
        public static event EventHandler BookListCollectionChangedEvent;
        public static event EventHandler BookListUpdatePercentageEvent;
        public static event EventHandler BookListNotifyChangedEvent;
        public static event EventHandler BookStatusChangedToTeacherEvent;
        /// <summary>
        /// Both busy-flag setters raise this event with the new bool as sender and null event args,
        /// so handlers must cast sender and must not use e.
        /// </summary>
        public static event EventHandler BookShelfStatusChangedToEvent;
        public static event EventHandler StudentClickBookEvent;
        /// <summary>
        /// The logger is named after the full type name, so its output can be filtered by class.
        /// </summary>
        private Logger logger = LogManager.GetLogger(typeof(DigiBookShelf).FullName);

        /// <summary>
        /// The page size is get-only, so the store page size stays at 12 items.
        /// </summary>
        private int bookStorePageSize { get; } = 12;

        /// <summary>
        /// TemplatePart needs a compile-time constant, which is why the part name is a const.
        /// </summary>
        private const string BuryPart = "PART_DigiBookShelf";
        private System.Threading.Timer m_UploadTrackedDataTimer;
        private System.Threading.Timer m_BookSearchTimer;

        /// <summary>
        /// Set to true while a 人教 book is being opened from RecommendBtnClick, and reset to false
        /// there when the book is not on the shelf.
        /// </summary>
        public bool isOpeningLANTEVANBook
        {
            get
            {
                return _isOpeningLANTEVANBook;
            }
            set
            {
                // Subscribers are told about the new value before the field changes, so reading
                // isOpeningLANTEVANBook inside the handler still returns the old value.
                if (BookShelfStatusChangedToEvent != null)//如果当前状态有添加进去，就是用添加进去的方法进行更新
                {
                    BookShelfStatusChangedToEvent(value, null);
                }
                // Both flags write the same VM.IsBusy and overlay, so setting either one to false
                // clears the busy state even while the other flag is still true.
                _isOpeningLANTEVANBook = value;
                DigiBookShelf.VM.IsBusy = value;
                ShowOrHideLoading(value);
            }
        }
        /// <summary>
        /// Used for books that are not 人教 editions. Its setter has the same three side effects as
        /// isOpeningLANTEVANBook.
        /// </summary>
        public bool isDowndingMELNETORBook
        {
            get
            {
                return _isDowndingMELNETORBook;
            }
            set
            {
                if (BookShelfStatusChangedToEvent != null)//如果当前状态有添加进去，就是用添加进去的方法进行更新
                {
                    BookShelfStatusChangedToEvent(value, null);
                }
                _isDowndingMELNETORBook = value;
                DigiBookShelf.VM.IsBusy = value;
                ShowOrHideLoading(value);
            }
        }
        private bool HasMELNETORImport { get; set; }
        private bool HasLANTEVANImport { get; set; }
        private int LANTEVANImportCount { get; set; }
        private List<Book> imGepBookList { get; set; }
        private string folderPath { set; get; }
        private DoWorkEventArgs doWorkEvent { set; get; }
        private BackgroundWorker mImportBookWorker { get; set; }
        private List<string> LANTEVANArr { get; set; }
        private List<string> MELNETORArr { get; set; }
        private BookIEMng bookIEMng;





        #region 属性
        /// <summary>
        /// Setting true shows MyBookGrid and checks rbtShelf. Setting false shows BookTabGrid,
        /// checks rbtStore and starts a background fetch of the recommended list. Either change
        /// ends with SwitchShelf.
        /// </summary>
        public bool IsSelectedBookShelf
        {
            get => _IsSelectedBookShelf;
            set
            {
                // Assigning the current value does nothing, so a repeated SwitchBookShelf or
                // ToBookStore message does not run SwitchShelf again.
                if (_IsSelectedBookShelf != value)
                {
                    _IsSelectedBookShelf = value;
                    if (value)
                    {

                        // Invoke is synchronous, so the grids are switched before SwitchShelf
                        // runs. It also lets message handlers on other threads set this property.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            MyBookGrid.Visibility = Visibility.Visible;
                            BookTabGrid.Visibility = Visibility.Hidden;
                            // Each radio button is only changed when its state differs, so no
                            // redundant Checked or Unchecked events are raised.
                            if (rbtStore.IsChecked == true) rbtStore.IsChecked = false;
                            if (rbtShelf.IsChecked == false) rbtShelf.IsChecked = true;
                        });
                    }
                    else
                    {
                        // The recommended list is fetched on a task that is started but not
                        // awaited, so SwitchShelf below can run before GetRecomendBookList
                        // finishes.
                        Task task = new Task(() =>
                        {
                            DataSDK.GetRecomendBookList();
                        });
                        task.Start();
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            BookTabGrid.Visibility = Visibility.Visible;
                            MyBookGrid.Visibility = Visibility.Hidden;


                            if (rbtStore.IsChecked == false) rbtStore.IsChecked = true;
                            if (rbtShelf.IsChecked == true) rbtShelf.IsChecked = false;
                        });
                    }
                    SwitchShelf();
                }

            }
        }

        /// <summary>
        /// The constructor attaches MyBookList_CollectionChanged to the initial collection. A
        /// collection assigned through this setter later does not trigger SendListTOStudent unless
        /// it is subscribed too.
        /// </summary>
        private ObservableCollection<Book> myBookList
        {
            get => _myBookList;
            set
            {
                _myBookList = value;
            }
        }
        private int myBookPageIndex = 0;
        private int myBookPageCount = 0;
        /// <summary>
        /// With a page size of 10000, one page holds the whole list of own books in practice.
        /// </summary>
        private int myBookPageSize = 10000;
        private int bookStoreIndex = 0;
        private int bookStoreTotalSize = 0;
        private int bookStorePageCount = 0;
        private Book deleteBook;//删除的书籍
        /// <summary>
        /// The reader window is static, so every shelf instance shares it. The ClosemwforOL handler
        /// closes it when an online open fails.
        /// </summary>
        static BookReader.WPF.MainWindow mw;
        /// <summary>
        /// Static and public. RecommendBtnClick fills it with the book id taken from an "Online"
        /// tag when a 人教 book is opened.
        /// </summary>
        public static string isOpeningLANTEVANBookID;
        //下载指定一本电子书籍
        BookReader.WPF.MainWindow mwMelnetor;
        private string openingGepbookId;
        private Book openingGepbook;
        private Book OpeningBook;
        private Point _mouseDownPosition;
        private Point _mouseDownControlPosition;
        private TaskFactory taskFactory;

        /// <summary>
        /// The ClosemwforOL handler checks this book's Status for "online" before it closes the
        /// reader.
        /// </summary>
        Book cubook = new Book();//当前点击打开的book
        /// <summary>
        /// Set to true the first time ClosemwforOL handles a failure. Until it is reset, later
        /// ClosemwforOL messages show no second toast.
        /// </summary>
        bool isOpenbookOL = false;

        #endregion

        #region 后台传过来的值
        //用户自己的电子书籍
        public ObservableCollection<Book> UserBookList
        {
            get
            {
                return userBookList;
            }
            set
            {
                // The setter raises no property-change notification. Its only side effect is
                // passing the new list to bookOptionForm1 so the option form's counts match the
                // shelf.
                userBookList = value;

                //增加把所有书传给OptionForm的bookCountInfo
                bookOptionForm1.resetData4Bookshelf(userBookList);
            }
        }
        #endregion


        /// <summary>
        /// The shelf view is the default. IsSelectedBookShelf also starts as true.
        /// </summary>
        private BookShelfType CurrentShelfType = BookShelfType.Shelf;
        /// <summary>
        /// 搜索关键词
        /// </summary>
        private string searchKeyword = string.Empty;
        /// <summary>
        /// The shelf and the store keep separate filter options, so changing one filter does not
        /// affect the other view.
        /// </summary>
        BookOptionInfo myBookOptionInfo = new BookOptionInfo();

        BookOptionInfo bookStoreBookOptionInfo = new BookOptionInfo();
        private Queue<string> MessageQueue = new Queue<string>();

        private bool _IsSelectedBookShelf = true;
        /// <summary>
        /// userBookList holds the user's own books. It is searched by Uuid to decide whether a
        /// store book must be saved or moved to the front.
        /// </summary>
        private ObservableCollection<Book> userBookList = new ObservableCollection<Book>();//用户自己的购书籍
        private ObservableCollection<Book> bookStoreList = new ObservableCollection<Book>();//可以下载的电子书籍
        /// <summary>
        /// Backing list for the shelf grid. It also holds recommended entries flagged IsRecommend,
        /// which are removed when the real book is saved.
        /// </summary>
        private ObservableCollection<Book> _myBookList = new ObservableCollection<Book>();//界面展示的电子书籍


        private ObservableCollection<Book> BookListForStudent = new ObservableCollection<Book>();



        /// <summary>
        /// Ticks every second once started and runs CheckDownLoadTimerCycle. Interval and handler
        /// are set in the constructor.
        /// </summary>
        System.Windows.Threading.DispatcherTimer CheckDownLoadTimer = new System.Windows.Threading.DispatcherTimer();

        int t = 0;

        /// <summary>
        /// 触发开书
        /// </summary>
        System.Windows.Threading.DispatcherTimer OpenLANTEVANDelaytimer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Both open-delay timers get a one-second interval in the constructor, and each has its
        /// own Tick handler.
        /// </summary>
        System.Windows.Threading.DispatcherTimer OpenMELNETORDelaytimer = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// 记录是否开启远程TC工具
        /// </summary>
        bool isTCEnable = false;
        bool HasMergeLocalLANTEVANBook = false;
        private List<UnZipStatus> listZipSts = new List<UnZipStatus>();
        private bool _isMouseDown = false;
        private Braker searchBraker = new Braker(500);
        #region UpdateBookList

        public DigiBookShelf()
        {


            // InitializeComponent must come first because the lines below use named elements such
            // as DelConfirm, ucCopyrigh and bookOptionForm1.
            InitializeComponent();
            // VM is reached through the class name in the flag setters, so building a new shelf
            // replaces the VM that any earlier shelf used.
            VM = new DigiBookShelfViewModel();

            this.DataContext = VM;
            // The right-hand assignment runs first. Each setter raises
            // BookShelfStatusChangedToEvent with false, clears IsBusy and hides the loading
            // overlay, so the event fires twice during construction.
            isDowndingMELNETORBook = isOpeningLANTEVANBook = false;
            CheckDownLoadTimer.Tick += CheckDownLoadTimerCycle;
            CheckDownLoadTimer.Interval = new TimeSpan(0, 0, 0, 1);

            // Roles are compared after ToLower, so "Student" also matches. A null role gives null
            // from ?. and matches neither role, leaving only the user name test.
            if (Rostrum.BusinessContext.BusinessContext.CurrentUser.UserRole?.ToLower() == "student" || Rostrum.BusinessContext.BusinessContext.CurrentUser.UserRole?.ToLower() == "machine-test" || Rostrum.BusinessContext.BusinessContext.CurrentUser.UserName == "游客")
            {
                JXP.LantevanUtility.SdkConstants.IsAllowStudentShareUserResource = false;
            }

            // Online-time tracking starts only for logins where IsInternalLogin is false.
            if (DataSDK.IsInternalLogin == false) TrackService.SingleTon.TrackDataStart(new RecOnline(), Rostrum.BusinessContext.BusinessContext.TrackID);//埋在线总时长


            MessagingCenter.Subscribe<object, BookShelfType>(this, "SwitchBookShelf", (obj, arg) =>
            {
                // The student menus send their own values: the shop ones open the store, the others the shelf.
                switch (arg)
                {
                    // Enum values not listed in either group fall through the switch and leave the
                    // selection unchanged.
                    case BookShelfType.Shelf:
                    case BookShelfType.LantevanStore:
                    case BookShelfType.GepStore:
                        IsSelectedBookShelf = true;
                        break;
                    case BookShelfType.Store:
                    case BookShelfType.ShopLantevanStore:
                    case BookShelfType.ShopGepStore:
                        IsSelectedBookShelf = false;
                        break;
                }
            });

            MessagingCenter.Subscribe<object>(this, "ResetMySelfOption", (obj) =>
            {
                this.bookOptionForm1.Reset();
            });

            MessagingCenter.Subscribe<string>(this, "ShowToast", (msg) =>
            {
                ShowToast(msg);
            });
            DelConfirm.IsVisibleChanged += DelConfirm_IsVisibleChanged;
            myBookList.CollectionChanged += MyBookList_CollectionChanged;
            ucCopyrigh.IsVisibleChanged += UcCopyrigh_IsVisibleChanged;
            // The message carries a BookOpenAgrs, whose Tag and BookOpenWay are passed on to
            // BookCoverClick.
            MessagingCenter.Subscribe<BookCover, BookOpenAgrs >(this, "BookCoverClick",
                     (BookCover book, BookOpenAgrs args) =>
            {
                BookCoverClick(book, args.Tag, args.BookOpenWay);
            });

            MessagingCenter.Subscribe<object>(this, "OnlineReadingDownload", (args) =>
            {
                OnlineReadingDownload(args);
            });
            // The message argument's ToString() is used as the book id for the BookApi lookup.
            // Only the failure branch moves to the UI thread; the success branch runs on the
            // sending thread.
            MessagingCenter.Subscribe<object>(this, "ReadingBookFromStore", (args) =>
            {
                string msg;
                Book newBook;
                if (!HttpEngine.BookApi.Find(args.ToString(), out newBook, out msg))
                {
                    logger.Error("Util.Http.HttpEngine.BookApi.ListByIds error " + msg);
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        ShowOrHideLoading(false);
                        Toast.Show(this.gridMain, null, "更新失败，请重试:" + msg);
                    }));
                }
                else
                {
                    //开始阅读广州地图（和粤人版）：不需要去下载
                    if (newBook.TextbookEdition.Trim() == "粤教")
                    {
                        // Only 粤教 books are handled here, and only when no local PDF exists for
                        // the Uuid. For other editions, or when the file is present, the message
                        // does nothing.
                        var bookFullName = DigiUtil.GetBookPDFullName(newBook.Uuid);
                        if (!System.IO.File.Exists(bookFullName))
                        {
                            if (string.IsNullOrEmpty(newBook.OnlinePdf))
                            {
                                Toast.Show(this.gridMain, null, "当前教材没有在线PDF！");
                                return;
                            }
                            // A book that is not yet the user's is saved with Status "online" and
                            // the current time, and replaces its recommended placeholder. A book
                            // the user already has is moved with ResetTheFirstMyBook.
                            var bookEntry = userBookList.FirstOrDefault(p => p.Uuid == newBook.Uuid);
                            if (bookEntry == null)
                            {
                                newBook.Status = "online";
                                newBook.LastUpdateTime = DigiUtil.ConvertDateTimeToInt(DateTime.Now);
                                //将推荐变为正常的
                                var originBookEntry = myBookList.FirstOrDefault(p => p.Uuid == newBook.Uuid && p.IsRecommend);
                                if (originBookEntry != null) myBookList.Remove(originBookEntry);
                                // The book is saved with two empty chapter lists, so only the book
                                // record is written.
                                DigiBook.Bussiness.DigiUtil.Save(newBook, new List<Chapter>(), new List<Chapter>());
                                // The user list is rebuilt from storage before LoadMyBook reloads
                                // the shelf, so the saved book shows up in the reload.
                                this.setMyUserBookList();
                                this.LoadMyBook(true, true, 0);
                            }
                            else
                            {
                                ResetTheFirstMyBook(bookEntry);
                            }

                        }

                    }
                }
            });


            //在线打开书，但是未完成时，打开书
            MyMessageHub.MessageHub.Register("ClosemwforOL", (o) =>
            {

                // The reader is closed only when the current book is opened online and this
                // failure has not been handled yet. The handler returns true in every case.
                if (cubook.Status == "online" && !isOpenbookOL)
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        isOpenbookOL = true;
                        if (mw != null)
                        {
                            ShowOrHideLoading(false);
                            mw.Close();
                        }

                        Toast.Show(this.gridMain, null, "网络连接异常，请稍后再试");
                    }));
                }

                return true;
            });
            // hasSubscribed is set to true further down, so only the first shelf built in the
            // process registers these handlers, and they stay bound to that first instance.
            if (!DataSDK.hasSubscribed)
            {

                DigiNotifier.Register("download_book_start", new DigiNotifyDelegate(DownloadBookStart));
                DigiNotifier.Register("book_download_dialog_show_Auto", new DigiNotifyDelegate(DownloadBookCallback));

                #region 推荐按钮回调事件
                // The tag takes one of three forms: a plain book id when the Book has no Uuid, an
                // id ending in "Online" to read online, or an id ending in "DownloadChapter" to
                // fetch chapters.
                MessagingCenter.Subscribe<object, string>(this, "RecommendBtnClick", (book, tag) =>
                {
                    //检查是否有网络
                    if (!Internet.IsNetworkAlive())
                    {
                        Dispatcher.BeginInvoke(new Action(() =>
                        {
                            CommonHelper.CreateMessage("网络连接异常，请稍后再试");
                        }));
                        ShowOrHideLoading(false);
                        return;
                    }
                    else
                    {
                        BookStoreItemBtnGroup bookStoreItemBtnGroup = new BookStoreItemBtnGroup();
                        bookStoreItemBtnGroup.DataContext = book as Book;
                        //第一次启动就下载：推荐书的Uuid是空的：只有一本不需要传id,如果是全部下载，那么需要传id过来
                        if ((book as Book).Uuid == null && !tag.EndsWith("Online") && !tag.EndsWith("DownloadChapter"))
                        {
                            var findbook = DigiBook.SDK.Context.DigiSDKContext.RecomendBookList.FirstOrDefault(p => p.Uuid == tag);
                            book = findbook;
                            tag = "All";
                            bookStoreItemBtnGroup.DataContext = book as Book;
                        }
                        else
                        {
                            // In this else branch the test is true exactly when the tag ends with
                            // "Online". Without that suffix, the else condition forces the Uuid to
                            // be non-null or the tag to end with "DownloadChapter", so the left
                            // side is false.
                            if (!((book as Book).Uuid != null || tag.EndsWith("DownloadChapter")) || tag.EndsWith("Online"))
                            {
                                if ((book as Book).TextbookEdition.Trim() == "粤教")
                                {
                                    if (string.IsNullOrEmpty((book as Book).OnlinePdf))
                                    {
                                        CommonHelper.CreateMessage("当前教材没有在线PDF，请下载使用");
                                        ShowOrHideLoading(false);
                                        return;
                                    }

                                }
                                // After "Online" is removed the tag is the book id, which is used
                                // for the lookups and for isOpeningLANTEVANBookID below.
                                tag = tag.Replace("Online", "");
                                // A student who fails the read-permission check leaves here before
                                // any busy flag is set.
                                if (Rostrum.BusinessContext.BusinessContext.CurrentUser.UserRole?.ToLower() == "student")
                                {
                                    if (DigiSDKContext.dlgReadPermissionCheck != null)
                                        if (!DigiSDKContext.dlgReadPermissionCheck("阅读"))
                                            return;
                                }

                                // Example: "b1Online" has become "b1". A 人教 book sets the LANTEVAN
                                // flag and records "b1". Any other edition sets the MELNETOR flag
                                // instead.
                                if ((book as Book).TextbookEdition.Trim() == "人教")
                                {
                                    this.isOpeningLANTEVANBook = true;
                                    isOpeningLANTEVANBookID = tag;

                                }
                                else
                                {
                                    this.isDowndingMELNETORBook = true;
                                }
                                var findbookMy = myBookList.FirstOrDefault(p => p.Uuid == tag);
                                Book recommendBook = null;
                                if (DataSDK.RecomendBookList != null)
                                {
                                    recommendBook = DigiSDKContext.RecomendBookList.FirstOrDefault(p => p.Uuid == tag);
                                }
                                // A book that is still in the recommended list is not local yet,
                                // so its first chapter is downloaded and the shelf entry with the
                                // same id is flagged IsRecommend too.
                                if (recommendBook != null)//教材不在本地
                                {
                                    recommendBook.IsRecommend = true;//代表进度条无需继续：数据是否更改由回调决定是否要重新加载数据
                                    if (findbookMy != null) findbookMy.IsRecommend = true;//代表进度条无需继续
                                    bookStoreItemBtnGroup.DataContext = recommendBook;
                                    //在  recomendbook中搜索到，那么直接下载推荐的教材
                                    DownloadBookTrigerByBtnGroup(bookStoreItemBtnGroup, "downloadfirstchapter");
                                    return;
                                }
                                else//在线阅读的进来、下载异常、下载暂停的都统一ID
                                {
                                    // The id is neither recommended nor on the shelf, so the busy
                                    // flag set above is cleared again and nothing else happens.
                                    if (findbookMy == null)
                                    {
                                        if ((book as Book).TextbookEdition.Trim() == "人教") this.isOpeningLANTEVANBook = false;
                                        else this.isDowndingMELNETORBook = false;
                                        return;
                                    }
                                    //离线下载暂停功能重启
                                    if (findbookMy.Status == "paused")
                                    {
                                        // A paused download is saved as "downloading" and then
                                        // resumed through the SDK. This path returns without
                                        // clearing the busy flag.
                                        findbookMy.Status = "downloading";
                                        string msg;
                                        DBEngine.BookDao.Update(findbookMy, out msg);
                                        var r = DigiSDKContext.StartPauseDownloadBooks(findbookMy.Uuid, "downloading");
                                        return;
                                    }
                                    // A failed download continues with
                                    // "downloadexceptionalcontinue" and the shelf's own Book as
                                    // DataContext.
                                    if (findbookMy.Status == "exceptional")
                                    {
                                        bookStoreItemBtnGroup.DataContext = findbookMy;
                                        DownloadBookTrigerByBtnGroup(bookStoreItemBtnGroup, "downloadexceptionalcontinue");
                                        return;
                                    }
                                }

                            }
                        }



                        // A shelf book opened online in any other status reaches this point with
                        // the bare id, goes to the else branch and ends in "downloadchapter".
                        if (tag == "All") DownloadBookTrigerByBtnGroup(bookStoreItemBtnGroup, "download");
                        else
                        {
                            // Example: "b2DownloadChapter" becomes "b2". A bare id from the Online
                            // path is left unchanged.
                            tag = tag.Replace("DownloadChapter", "");
                            //离线且有书名
                            if ((bookStoreItemBtnGroup.DataContext as Book).Uuid == null)
                            {
                                //假设是离线  带书名过来的
                                var findbook = myBookList.FirstOrDefault(p => p.Uuid == tag);
                                Book tempbook = null;
                                if (DataSDK.RecomendBookList != null)
                                {
                                    tempbook = DigiSDKContext.RecomendBookList.FirstOrDefault(p => p.Uuid == tag);
                                }
                                if (tempbook != null)
                                {
                                    tempbook.IsRecommend = true;//代表进度条无需继续：数据是否更改由回调决定是否要重新加载数据
                                    if (findbook != null) findbook.IsRecommend = true;//代表进度条无需继续
                                    bookStoreItemBtnGroup.DataContext = tempbook;
                                }
                            }




                            DownloadBookTrigerByBtnGroup(bookStoreItemBtnGroup, "downloadchapter");


                        }
                    }
                });
                #endregion


                // Registered inside the hasSubscribed guard, so the toast appears on the first
                // shelf instance created.
                MyMessageHub.MessageHub.Register("ShowNetworkProblem", o =>
                {
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Toast.Show(this.gridMain, null, "网络连接异常，请稍后再试");

                    }));


                    return true;
                });
            }
            MessagingCenter.Subscribe<object, string>(this, "ToBookStore", (obj, tag) =>
            {
                IsSelectedBookShelf = false;
            });
            MessagingCenter.Subscribe<CircleProgressBar, string>(this, "PrgressbarClick", (pb, tag) =>
            {
                PrgressbarClick(pb, tag);
            });
            // Ids with no match in myBookList are ignored.
            MessagingCenter.Subscribe<string>(this, "ResetTheFirstMyBook", (id) =>
            {
                var findbook = myBookList.FirstOrDefault(p => p.Uuid == id);
                if (findbook != null) ResetTheFirstMyBook(findbook);
            });

            // The LANTEVAN SDK is a single shared instance, so these callbacks point at whichever shelf
            // was built last.
            lantevan.sdk.sdkContext.SDKContext.Instance.SetNotifyOpenBookReusltCallBack(new lantevan.sdk.utility.View.NotifyOpenBookReuslt(ShowLANTEVANResult));
            lantevan.sdk.sdkContext.SDKContext.Instance.SetDelBookFinishCallBack(new lantevan.sdk.transfer.DelBookFinish(DelBookFinish));
            lantevan.sdk.sdkContext.SDKContext.Instance.SetNotificationMessageCallBack(new lantevan.sdk.transfer.NotifyDownloadMessage(SetMessage));
            lantevan.sdk.sdkContext.SDKContext.Instance.SetOwnerVisibilityCallBack(new lantevan.sdk.utility.View.SetOwnerVisibility(lantevanSetOwnerVisibility));


            // Unsubscribing is tied to Unloaded. Handlers registered inside the hasSubscribed
            // guard are not removed there.
            this.Unloaded += DigiBookShelf_Unloaded;
            // Set after the guarded block so the block above runs once per process.
            DataSDK.hasSubscribed = true;
            // Delegates are equal only when their method and target match. Removing first keeps
            // this instance from being attached twice, and handlers from other shelf instances
            // stay attached.
            lantevan.sdk.sdkContext.SDKContext.Instance.WhenTokenInvalidHandler -= TokenInvalid;
            lantevan.sdk.sdkContext.SDKContext.Instance.WhenTokenInvalidHandler += TokenInvalid;
            // Init runs once per shelf instance, after the SDK callbacks are set.
            LantevanBookHandler.Init();


            this.OpenMELNETORDelaytimer.Interval = new TimeSpan(0, 0, 0, 1);
            this.OpenMELNETORDelaytimer.Tick += OpenMELNETORDelaytimer_Tick;

            this.OpenLANTEVANDelaytimer.Interval = new TimeSpan(0, 0, 0, 1);
            this.OpenLANTEVANDelaytimer.Tick += OpenLANTEVANDelaytimer_Tick;
        }

        /// <summary>
        /// The expired-token notice is only logged; no sign-out or UI change happens here.
        /// </summary>
        private void TokenInvalid(object sender, EventArgs e)
        {
            logger.Error("人教token已过期，请重新登录");
        }

        /// <summary>
        /// MessagingCenter matches subscriptions by message name and generic type arguments, so
        /// each Unsubscribe repeats the types used at Subscribe. BookCoverClick is removed under
        /// two type pairs.
        /// </summary>
        private void DigiBookShelf_Unloaded(object sender, RoutedEventArgs e)
        {
            MessagingCenter.Unsubscribe<BookCover, string>(this, "BookCoverClick");
            MessagingCenter.Unsubscribe<BookCover, BookOpenAgrs>(this, "BookCoverClick");
            MessagingCenter.Unsubscribe<object, BookShelfType>(this, "SwitchBookShelf");
            MessagingCenter.Unsubscribe<string>(this, "ShowToast");
            MessagingCenter.Unsubscribe<object, string>(this, "ToBookStore");
            MessagingCenter.Unsubscribe<CircleProgressBar, string>(this, "PrgressbarClick");
            MessagingCenter.Unsubscribe<string>(this, "ResetTheFirstMyBook");
            MessagingCenter.Unsubscribe<string>(this, "ResetMySelfOption");
            DigiNotifier.UnRegister("book_download_dialog_show", new DigiNotifyDelegate(DownloadBookCallback));
            DigiNotifier.UnRegister("export_book_dialog_show", new DigiNotifyDelegate(DownloadBookCallback));
        }

        /// <summary>
        /// 下载人教推荐书的推送消息
        /// </summary>
        /// <param name="tbId"></param>
        /// <param name="message"></param>
        /// <param name="downloadMsgEnum"></param>
        private void SetMessage(string tbId, string message, lantevan.sdk.transfer.DownloadMsgEnum downloadMsgEnum)
        {
            // Only the message text is logged; the book id and message kind are ignored.
            logger.Info(message);
        }

        /// <summary>
        /// 人教在线打开书
        /// </summary>
        /// <param name="result"></param>
        private void ShowLANTEVANResult(bool result, string bookid, string msg)
        {
            // On failure a toast shows the SDK's message. On success the LANTEVAN reader is
            // brought forward on the UI thread. The book id is not used.
            if (result == false)
            {
                ShowToast(msg);
            }
            else
            {
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    lantevan.sdk.reader.View.Textbook.BaseBookReader.Instance.Activate();
                }));
            }
        }

        /// <summary>
        /// Any add, remove or reset on the displayed list calls SendListTOStudent.
        /// </summary>
        private void MyBookList_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            SendListTOStudent();
        }


        #endregion
    }
}
