/*
 * Shows a reader's resources in four switchable panels. Two are paged lists fetched from the book
 * API on background tasks: a tray list that can open folders, and a recommendation list for the
 * current chapter. The other two are built from AnnotInfo data the caller passes in and are
 * filtered locally. All panels bind to the static VM used as DataContext, so every instance shares
 * its lists, search texts and busy flags; server records are moved to the UI thread one at a time,
 * and scrolling to the bottom of a server list requests the next page. Type filters are radio
 * buttons built at run time whose Tag holds the filter value, clicks go to the host through three
 * events, and CurrentBookOpenInfo must be set before the control loads or recommendations are
 * searched.
 */
using BookCore.Entity;
using BookReader.WPF.Utils;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Util;
using Util.DB.Entity;
using DigiBook.Entity.Book;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Newtonsoft.Json.Linq;
using System;
using Util.Http;
using System.Collections.ObjectModel;
using NLog;

namespace BookReader.WPF.Controls
{
    /// <summary>
    /// ucResourceCenter.xaml 的交互逻辑
    /// </summary>
    public partial class ucResourceCenter : UserControl
    {
        private static Logger logger = LogManager.GetLogger(typeof(ucResourceCenter).FullName);
        /// <summary>
        /// 我的资源
        /// </summary>
        /// <param name="model"></param>
        public delegate void ResourceItemClickEventHander(ucResourceItemModel model);
        /// <summary>
        /// Raised through Item_ClickEvent, which is attached to the ClickEvent of every tray,
        /// recommendation and book item model this control creates.
        /// </summary>
        public event ResourceItemClickEventHander OnResourceItemClick;
        /// <summary>
        /// 内置资源点击事件
        /// </summary>
        /// <param name="model"></param>
        public delegate void InnerResourceItemClickEventHander(ucResourceItemModel model);
        /// <summary>
        /// Raised when an inner resource item fires its ClickEvent and when an inner list item is
        /// double-clicked.
        /// </summary>
        public event InnerResourceItemClickEventHander OnInnerResourceItemClick;

        //添加教案
        public delegate void OnResourceItemDoubleClickEventHander(ucResourceItemModel model);
        /// <summary>
        /// Raised by ListBoxItem_MouseLeftButtonDown on a single left press and by
        /// ListBoxItem_MouseDoubleClick, so the host receives it in both cases.
        /// </summary>
        public event OnResourceItemDoubleClickEventHander OnResourceItemDoubleClick;

        /// <summary>
        /// 我的书架
        /// </summary>
        public string FilterCodeMyTray = null;
        /// <summary>
        /// Server total from the last tray page received; ScrollViewer_ScrollChanged compares it
        /// with the shown count to decide whether another page may be requested. FilterCodeMyTray
        /// above is null for no type filter, otherwise the text of an integer type id taken from a
        /// filter button's Tag.
        /// </summary>
        private int totalCountMyTray = 0;

        /// <summary>
        /// 书本资源
        /// </summary>
        private string FilterCodeMyBook = "0";

        /// <summary>
        /// "0" means all types; any other value is a strType label that items must equal exactly.
        /// FilterCodeMyBook follows the same rule for the book panel.
        /// </summary>
        private string FilterCodeInner = "0";
        /// <summary>
        /// 推荐资源
        /// </summary>
        public string FilterCodeRecommand = null;
        /// <summary>
        /// Passed to GetLabel at the start of SearchRecommand; the label returned scopes the
        /// recommendation query, so the caller sets this before searching.
        /// </summary>
        public string currentChapterId;

        #region -- 数据-- 
        private int CurrentPageNoMyBook = 1;
        /// <summary>
        /// Last tray page requested; reset to 1 by a filter change or InitialMyTray and increased
        /// by one each time the tray list is scrolled to its bottom.
        /// </summary>
        public int CurrentPageNoMyTray = 1;
        /// <summary>
        /// Last recommendation page requested, kept the same way as CurrentPageNoMyTray.
        /// </summary>
        public int CurrentPageNoRecommand = 1;
        private int totalCountMyBook = 0;

        /// <summary>
        /// Static, so every instance of this control binds to and changes the same lists, search
        /// texts and busy flags.
        /// </summary>
        public static ucResourceCenterVM VM = new ucResourceCenterVM();
        private ObservableCollection<ucResourceItemModel> tmpTrayList = new ObservableCollection<ucResourceItemModel>();

        private List<filePathModel> _filePathList = new List<filePathModel>();
        /// <summary>
        /// Folder path of the tray list as returned with the last page. Setting it rebuilds the
        /// breadcrumb text and enables BtnReturn only when the path is not empty.
        /// </summary>
        public List<filePathModel> filePathList
        {
            get
            {
                return _filePathList;
            }
            set
            {
                _filePathList = value;
                // Invoke is synchronous, so a background setter waits until the breadcrumb is
                // redrawn; called on the UI thread it runs at once.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    pathStr.Text = "  >  ";
                    pathStr.ToolTip = "";
                    // A path of folders A then B yields "  >  A/B/" as both text and tooltip.
                    foreach (var item in _filePathList)
                    {
                        pathStr.Text += item.fileName + "/";
                        pathStr.ToolTip += item.fileName + "/";
                    }
                    // With no folders the prefix alone is left, so it is cleared, and the empty
                    // text then disables BtnReturn.
                    if (pathStr.Text == "  >  ")
                        pathStr.Text = "";
                    if (string.IsNullOrEmpty(pathStr.Text))
                        BtnReturn.IsEnabled = false;
                    else
                        BtnReturn.IsEnabled = true;
                }));
            }
        }

        /// <summary>
        /// The list last passed to GetInnerResource.
        /// </summary>
        private List<BookCore.Entity.AnnotInfo> InnerResList;
        /// <summary>
        /// The dictionary last passed to GetMyBookResource.
        /// </summary>
        private Dictionary<int, List<BookCore.Entity.AnnotInfo>> BookListdic;

        private List<filePathModel> _filePathListRecommand = new List<filePathModel>();
        /// <summary>
        /// Plain store for the recommendation folder path; unlike filePathList it updates no
        /// breadcrumb or button.
        /// </summary>
        public List<filePathModel> filePathListRecommand
        {
            get
            {
                return _filePathListRecommand;
            }
            set
            {
                _filePathListRecommand = value;
            }
        }

        #endregion
        /// <summary>
        /// 当前打开教材信息
        /// </summary>
        public static DigiBook.Entity.BookOpenInfo CurrentBookOpenInfo
        {
            // Read by UcResourceCenter_Loaded for the header texts and by SearchRecommand for
            // BookId, so it must be assigned before either runs.
            get;
            set;
        }

        public ucResourceCenter()
        {
            InitializeComponent();
            // All XAML bindings resolve against the shared static VM.
            DataContext = VM;
            Loaded += UcResourceCenter_Loaded;
            // Builds the book filter buttons from whatever VM.BookList holds now;
            // GetMyBookResource rebuilds them once real data arrives.
            GetResourceFileTypeMyBook();
        }

        /// <summary>
        /// Reassigned by each background loader and used only to start work, so replacing it
        /// neither waits for nor cancels earlier tasks.
        /// </summary>
        private TaskFactory taskFactory;
        /// <summary>
        /// 我的书架
        /// </summary>
        /// <param name="pageNo"></param>
        /// <param name="FilterCode"></param>
        /// <param name="parentId"></param>
        /// <param name="IsReturn"></param>
        /// <param name="pageSize"></param>
        public void SearchMyTray(int pageNo, int? FilterCode = null, string parentId = "", bool IsReturn = false, int pageSize = 10)
        {
            // Only one tray query runs at a time. A call made while one is in flight returns
            // without loading, and its page number is not rolled back. A search text typed
            // meanwhile is queried once the running query ends.
            if (VM.IsBusy) { return; }
            // An empty or null parentId means "use the current folder": the id of the last path
            // entry. With IsReturn the entry before it is used instead; for path [A, B] a normal
            // call sends B's id and a return sends A's id.
            if (filePathList != null && string.IsNullOrEmpty(parentId))
            {
                if (filePathList.Count > 0)
                    parentId = filePathList[filePathList.Count - 1].fileId;
                if (IsReturn)//返回
                {
                    // With exactly one entry Count - 2 is -1, which is why Button_Click empties a
                    // one-entry path before asking to return.
                    if (filePathList.Count > 0)
                        parentId = filePathList[filePathList.Count - 2].fileId;
                }
            }
            // Runs synchronously on the UI thread before the query starts, so page 1 always begins
            // from an empty list and the "no data" text is hidden during loading.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                TrayListNull.Visibility = Visibility.Collapsed;
                if (pageNo == 1)
                {
                    VM.TrayList?.Clear();
                }
            }));
            var res = "";
            VM.IsBusy = true;
            // Kept so the final UI step can tell whether the search box changed while this query
            // ran.
            var searchText = VM.SearchMyTrayText;

            taskFactory = new TaskFactory();
            taskFactory.StartNew(() =>
            {
                PageResult<MyResourceFile> pageResult = null;

                // Runs on a pool thread. The result reports success; on failure nothing is added
                // and only the final UI step below runs.
                if (Util.Http.HttpEngine.BookApi.GetUserResource(pageNo, pageSize, searchText, 0, FilterCode, parentId, out pageResult, out res))
                {
                    // A null page sets the displayed total to zero and leaves the list as cleared
                    // or as earlier pages left it.
                    if (pageResult == null)
                        VM.TrayListTotalCount = 0;
                    else
                    {
                        // Setting the property redraws the breadcrumb for the folder whose
                        // contents were returned.
                        filePathList = pageResult.filePathList;
                        pageResult.Records.ForEach(p =>
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                lock (this)
                                {
                                    var item1 = VM.TrayList.FirstOrDefault(q => q.Id == p.resourceId);
                                    var item2 = VM.TrayList.FirstOrDefault(q => q.fileId == p.fileId);
                                    // A record is added when no shown item has its resourceId and
                                    // its type name contains none of "教案", "词" or "小测". A folder
                                    // ("文件夹") is also added when no shown item has its fileId, so
                                    // two folders sharing a resourceId still both appear. A second
                                    // record repeating a non-folder resourceId is dropped.
                                    if ((item1 == null && !p.fileTypeName.Contains("教案") && !p.fileTypeName.Contains("词") && !p.fileTypeName.Contains("小测")) || (item2 == null && p.fileTypeName == "文件夹"))
                                    {
                                        var model = new ucResourceItemModel
                                        {
                                            Id = p.resourceId,
                                            fileId = p.fileId,
                                            strTitle = p.fileName,
                                            strTime = DateTime.Parse(p.updateTime).ToString("yyyy-MM-dd"),
                                            strType = p.fileTypeName,
                                            onlineResID = p.resourceId2,
                                            Uri = p.fileUrl,
                                            filePathList = pageResult.filePathList
                                        };

                                        filePathList = pageResult.filePathList;
                                        if (p.fileType != null)
                                        {
                                            // TypeId stays at its default when the server sends no
                                            // fileType; the type filter at the end compares
                                            // against this value.
                                            model.TypeId = (int)p.fileType;
                                        }
                                        if (p.fileSize != null)
                                        {
                                            model.Size = (int)p.fileSize;
                                        }
                                        model.onlineUri = p.fileUrl;
                                        // The server's Chinese type name is turned into the
                                        // annotation type used to open the resource.
                                        model.onlineResType = ConstantType.CNResTypeToAnnoType(model.strType);
                                        model.ClickEvent += Item_ClickEvent;

                                        // When the toolbar hides personal resources, items are
                                        // shown but marked not addable.
                                        if (ucToolBarV1.VM.IsHideMyRes)
                                            model.IsAddable = false;
                                        if (!VM.TrayList.Contains(model))
                                            VM.TrayList.Add(model);
                                    }
                                }
                            }));
                        });
                        // The displayed count is the number of items held, while totalCountMyTray
                        // keeps the server total used for paging.
                        VM.TrayListTotalCount = VM.TrayList.Count;
                        totalCountMyTray = pageResult.Total;
                    }
                }
                // Final UI step, run whether or not the query succeeded: show or hide the empty
                // text, apply the type filter locally, clear the busy flag, then re-query if the
                // search text changed.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (VM.TrayList.Count == 0)
                        TrayListNull.Visibility = Visibility.Visible;
                    else
                        TrayListNull.Visibility = Visibility.Collapsed;
                    if (this.FilterCodeMyTray != null)
                    {
                        // Every held item, folders included, whose TypeId differs from the
                        // selected type id is removed. With filter "3" only items of TypeId 3
                        // remain.
                        var result = VM.TrayList.ToList().FindAll(q => q.TypeId != int.Parse(this.FilterCodeMyTray));
                        if (result.Count > 0)
                        {
                            result.ForEach(p => VM.TrayList.Remove(p));
                        }
                    }
                    VM.IsBusy = false;
                    if (searchText != VM.SearchMyTrayText)
                        SearchMyTray(1, (FilterCodeMyTray != null) ? System.Convert.ToInt32(FilterCodeMyTray) : (int?)null);
                }));
            });
        }

        /// <summary>
        /// Shared click handler for tray, recommendation and book items; does nothing when the host
        /// has no subscriber.
        /// </summary>
        private void Item_ClickEvent(ucResourceItemModel model)
        {
            if (OnResourceItemClick != null)
            {
                OnResourceItemClick(model);
            }
        }

        /// <summary>
        /// 推荐资源
        /// </summary>
        /// <param name="pageNo"></param>
        /// <param name="FilterCode"></param>
        /// <param name="IsInitial"></param>
        /// <param name="pageSize"></param>
        public void SearchRecommand(int pageNo, int? FilterCode = null, bool IsInitial = false, int pageSize = 10)
        {
            // Unlike SearchMyTray this method checks no busy flag, so every call starts its own
            // query.
            VM.IsRecommandBusy = true;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                RecommandListNull.Visibility = Visibility.Collapsed;
                if (pageNo == 1)
                {
                    VM.RecommandList?.Clear();
                }
            }));
            var res = "";
            VM.IsRecommandBusy = true;
            taskFactory = new TaskFactory();
            taskFactory.StartNew(() =>
            {
                PageResult<MyResourceFile> pageResult = null;
                string label = null;
                // The chapter label is fetched first; if that call fails, no recommendation query
                // is made and only the busy flag and empty text are updated.
                if (HttpEngine.BookApi.GetLabel(this.currentChapterId, out label, out res))
                {
                    // A non-empty res text clears the busy flag early, but loading of the page
                    // still goes on.
                    if (!string.IsNullOrEmpty(res))
                    {
                        VM.IsRecommandBusy = false;
                    }
                    // The int? FilterCode argument is not passed on; the type filter sent is the
                    // FilterCodeRecommand field. The search text is read from VM at this moment,
                    // on the pool thread.
                    if (HttpEngine.BookApi.GetRecommendResource(ucResourceCenter.CurrentBookOpenInfo.BookId, label, pageNo, pageSize, VM.SearchRecommandText, FilterCodeRecommand, out pageResult, out res))
                    {
                        if (!string.IsNullOrEmpty(res))
                        {
                            VM.IsRecommandBusy = false;
                        }
                        if (pageResult == null)
                            VM.RecommandListTotalCount = 0;
                        else
                        {
                            filePathListRecommand = pageResult.filePathList;
                            pageResult.Records.ForEach(p =>
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    lock (this)
                                    {
                                        var item1 = VM.RecommandList.FirstOrDefault(q => q.Id == p.resourceId);
                                        var item2 = VM.RecommandList.FirstOrDefault(q => q.fileId == p.fileId);
                                        // Same acceptance rule as the tray list: new resourceIds
                                        // of allowed types, or folders with a new fileId.
                                        if ((item1 == null && !p.fileTypeName.Contains("教案") && !p.fileTypeName.Contains("词") && !p.fileTypeName.Contains("小测")) || (item2 == null && p.fileTypeName == "文件夹"))
                                        {
                                            var model = new ucResourceItemModel
                                            {
                                                Id = p.resourceId,
                                                fileId = p.fileId,
                                                strTitle = p.fileName,
                                                strTime = DateTime.Parse(p.updateTime).ToString("yyyy-MM-dd"),
                                                strType = p.fileTypeName,
                                                onlineResID = p.resourceId2,
                                                Uri = p.fileUrl,
                                                filePathList = pageResult.filePathList
                                            };

                                            filePathListRecommand = pageResult.filePathList;

                                            if (p.fileType != null)
                                            {
                                                model.TypeId = (int)p.fileType;
                                            }
                                            if (p.fileSize != null)
                                            {
                                                model.Size = (int)p.fileSize;
                                            }
                                            model.onlineUri = p.fileUrl;
                                            model.onlineResType = ConstantType.CNResTypeToAnnoType(model.strType);
                                            model.ClickEvent += Item_ClickEvent;

                                            if (ucToolBarV1.VM.IsHideMyRes)
                                                model.IsAddable = false;
                                            if (!VM.RecommandList.Contains(model))
                                                VM.RecommandList.Add(model);
                                        }
                                    }
                                }));
                            });
                            // Unlike the tray list, the server total is stored in the VM, and
                            // ScrollViewerRecommend_ScrollChanged compares against it for paging.
                            VM.RecommandListTotalCount = pageResult.Total;
                        }
                    }
                    else
                    {
                        // Failure of the recommendation query only clears the busy flag; the empty
                        // text is still set below.
                        VM.IsRecommandBusy = false;
                    }
                }
                else
                {
                    VM.IsRecommandBusy = false;
                }
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (VM.RecommandList.Count == 0)
                        RecommandListNull.Visibility = Visibility.Visible;
                    else
                        RecommandListNull.Visibility = Visibility.Collapsed;
                    if (VM.RecommandList.Count == 0)
                        RecommandListNull.Visibility = Visibility.Visible;
                    else
                        RecommandListNull.Visibility = Visibility.Collapsed;
                    // Cleared on the UI thread after the last record was added, whatever path the
                    // query took.
                    VM.IsRecommandBusy = false;
                }));
            });
        }

        /// <summary>
        /// 内置资源
        /// </summary>
        /// <param name="dic"></param>
        public void GetInnerResource(List<AnnotInfo> dic)
        {
            // Rebuilds the inner lists from the list given, replacing any earlier content.
            // OriInnerList keeps the unfiltered items and InnerList receives what is shown.
            InnerResList = dic;
            VM.InnerList.Clear();
            VM.OriInnerList.Clear();
            List<ucResourceItemModel> NData = new List<ucResourceItemModel>();
            for (int i = 0; i < dic.Count; i++)
            {
                var item = dic[i];
                // Items of type "Mark" that carry a RealName are skipped; a Mark with a null
                // RealName is still listed.
                if (item.RealName != null && item.Type == "Mark")
                {

                }
                else
                {
                    // For a "HotArea" item the HotAreaType becomes the resource type, so the hot
                    // area's own kind decides its label.
                    ucResourceItemModel model = new ucResourceItemModel
                    {
                        fileId = item.Id,
                        strTitle = item.RealName,
                        Size = item.Size,
                        onlineResType = item.Type == "HotArea" ? item.HotAreaType : item.Type,
                        IsBookResource = Visibility.Hidden,
                        ChapterId = item.ChapterId,//2016-5-31章节关联
                        BookId = item.BookId,      //2016-5-31教材关联
                        annotInfo = item
                    };
                    // Sets strType to the display label, which the filter buttons later group and
                    // match on.
                    GetResourceType(model);
                    model.ClickEvent += InnerItem_ClickEvent;

                    NData.Add(model);
                    VM.OriInnerList.Add(model);
                }
            }
            // InnerList is replaced by a new list rather than filled, with OriInnerList kept for
            // FilterInner.
            VM.InnerList = NData;

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (VM.InnerList.Count == 0)
                    InnerListNull.Visibility = Visibility.Visible;
                else
                    InnerListNull.Visibility = Visibility.Collapsed;
            }));
        }

        void InnerItem_ClickEvent(ucResourceItemModel model)
        {
            if (OnInnerResourceItemClick != null)
            {
                OnInnerResourceItemClick(model);
            }
        }

        /// <summary>
        /// Must run after GetInnerResource, because its buttons come from the distinct strType
        /// values in OriInnerList.
        /// </summary>
        public void GetInnerResourceFileType()
        {
            wp_InnerFilters.Children.Clear();
            // The "全部" button's Tag is the integer 0, whose ToString is "0", which FilterInner
            // reads as "all types".
            rbt = new RadioButton()
            {
                Style = (Style)this.FindResource("rbt_Filter"),
                Tag = 0,
                IsChecked = true,
                Content = "全部",
                GroupName = "Inner"
            };
            // The handler is attached after IsChecked is set in the initializer, so creating the
            // button does not run FilterInner.
            rbt.Checked += Rbt_CheckedInner;
            wp_InnerFilters.Children.Add(rbt);
            var list2 = from k in VM.OriInnerList
                        group k by k.strType into g
                        select g;
            // One button per distinct display label, with the label itself as Tag; for example,
            // three audio items and one image give buttons "音频" and "图片".
            list2.ToList().ForEach(k =>
            {
                rbt = new RadioButton()
                {
                    Style = (Style)this.FindResource("rbt_Filter"),
                    Content = k.Key.ToString(),
                    GroupName = "Inner",
                    Tag = k.Key.ToString()
                };
                wp_InnerFilters.Children.Add(rbt);
                rbt.Checked += Rbt_CheckedInner;
            });
        }

        #region  -- 筛选 --
        /// <summary>
        /// 我的课本筛选
        /// </summary>
        private RadioButton rbt;

        private void Rbt_CheckedInner(object sender, RoutedEventArgs e)
        {
            // Tag is "0" for the all button or a strType label for the others.
            this.FilterCodeInner = (sender as RadioButton).Tag.ToString();
            FilterInner();
        }
        /// <summary>
        /// Combines the selected type with the inner search text. With type "音频" and search text
        /// "春", only audio items whose title contains "春" remain; string.Contains is ordinal and
        /// case-sensitive, and items with null titles drop out whenever a search text is set.
        /// </summary>
        private void FilterInner()
        {
            List<ucResourceItemModel> tList = new List<ucResourceItemModel>();
            if (this.FilterCodeInner == "0")
            {
                VM.OriInnerList.ToList().ForEach(p =>
                {
                    tList.Add(p);
                });
            }
            else
                tList = VM.OriInnerList.ToList().FindAll(p => p.strType == FilterCodeInner);
            if (!string.IsNullOrEmpty(VM.SearchInnerText))
            {
                tList = tList.ToList().FindAll(p => p.strTitle != null && p.strTitle.Contains(VM.SearchInnerText));
            }
            if (tList.Count == 0)
                InnerListNull.Visibility = Visibility.Visible;
            else
                InnerListNull.Visibility = Visibility.Hidden;

            // The source list OriInnerList is never changed here, so any later filter starts from
            // the full set.
            VM.InnerList = tList;
        }

        /// <summary>
        /// 我的课本资源
        /// </summary>
        /// <param name="dic"></param>
        public void GetMyBookResource(Dictionary<int, List<AnnotInfo>> dic)
        {
            // Flattens every list in the dictionary, key by key in enumeration order, into one
            // book list; unlike GetInnerResource, no item type is skipped.
            BookListdic = dic;

            VM.BookList.Clear();
            VM.OriBookList.Clear();
            List<ucResourceItemModel> NData = new List<ucResourceItemModel>();
            foreach (int key in dic.Keys)
            {
                for (int i = 0; i < dic[key].Count; i++)
                {
                    var item = dic[key][i];

                    ucResourceItemModel model = new ucResourceItemModel
                    {
                        fileId = item.Id,
                        strTitle = item.RealName,
                        Size = item.Size,
                        onlineResType = item.Type == "HotArea" ? item.HotAreaType : item.Type,
                        IsBookResource = Visibility.Hidden,
                        ChapterId = item.ChapterId,//2016-5-31章节关联
                        BookId = item.BookId,      //2016-5-31教材关联
                        annotInfo = item,
                        onlineUri = item.Url,
                        Uri = item.Url
                    };
                    GetResourceType(model);
                    // Book items report clicks through OnResourceItemClick, not the inner-resource
                    // event.
                    model.ClickEvent += Item_ClickEvent;
                    NData.Add(model);
                    VM.OriBookList.Add(model);
                }
            }
            VM.BookList = NData;
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (VM.BookList.Count == 0)
                    BookListNull.Visibility = Visibility.Visible;
                else
                    BookListNull.Visibility = Visibility.Collapsed;
            }));
            // Runs after VM.BookList holds the new full list, so the filter buttons match the new
            // data.
            GetResourceFileTypeMyBook();
        }

        /// <summary>
        /// Maps an annotation type name to its display label in strType. Word and Txt share "文档",
        /// and any other value, null included, becomes "其他".
        /// </summary>
        private void GetResourceType(ucResourceItemModel item)
        {
            switch (item.onlineResType)
            {
                case "Audio":
                    item.strType = "音频";
                    break;
                case "Image":
                    item.strType = "图片";
                    break;
                case "Video":
                    item.strType = "视频";
                    break;
                case "Word":
                    item.strType = "文档";
                    break;
                case "Pdf":
                    item.strType = "PDF";
                    break;
                case "Txt":
                    item.strType = "文档";
                    break;
                case "H5":
                    item.strType = "H5";
                    break;
                case "Pics":
                    item.strType = "画廊";
                    break;
                case "Excel":
                    item.strType = "表格";
                    break;
                case "Ppt":
                    item.strType = "演示文档";
                    break;
                case "MindMap":
                    item.strType = "思维导图";
                    break;
                case "Mediatool":
                    item.strType = "互动";
                    break;
                default:
                    item.strType = "其他";
                    break;
            }
        }

        /// <summary>
        /// More than one child means the type buttons were loaded before; the first child is then
        /// checked instead of reloading, which raises Checked only if it was not already checked.
        /// </summary>
        public void GetResourceFileTypeMyTray()
        {
            if (wp_TrayFilters.Children.Count > 1)
            {
                (wp_TrayFilters.Children[0] as RadioButton).IsChecked = true;
            }
            else
            {
                taskFactory = new TaskFactory();
                taskFactory.StartNew(() =>
                {
                    List<FileTypeModel> fileTypeList = null;
                    string res;
                    // Type list is fetched on a pool thread, and each kept type adds a button on
                    // the UI thread.
                    if (HttpEngine.BookApi.GetResourceFiletype(out fileTypeList, out res))
                    {
                        if (fileTypeList != null)
                        {
                            fileTypeList.ForEach(p =>
                            {
                                // Types named "云教案" or whose names contain "词", "小测" or "任务案例" get
                                // no button.
                                if (p.name != "云教案" && !p.name.Contains("词") && !p.name.Contains("小测") && !p.name.Contains("任务案例"))
                                {
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        // Tag holds the type's id2; Rbt_CheckedMyTray turns its
                                        // text back into an int with Convert.ToInt32, so it must
                                        // be integer text.
                                        rbt = new RadioButton()
                                        {
                                            Style = (Style)this.FindResource("rbt_Filter"),
                                            Tag = p.id2,
                                            Content = p.name,
                                            GroupName = "tray",
                                        };
                                        wp_TrayFilters.Children.Add(rbt);
                                        rbt.Checked += Rbt_CheckedMyTray;
                                    }));
                                }
                            });
                        }
                    }
                });
            }
        }
        /// <summary>
        /// Same as GetResourceFileTypeMyTray, for the recommendation panel and its own radio group.
        /// </summary>
        public void GetResourceFileTypeRecommand()
        {
            if (wp_RecommandFilters.Children.Count > 1)
            {
                (wp_RecommandFilters.Children[0] as RadioButton).IsChecked = true;
            }
            else
            {
                taskFactory = new TaskFactory();
                taskFactory.StartNew(() =>
                {

                    List<FileTypeModel> fileTypeList = null;
                    string res;
                    if (HttpEngine.BookApi.GetResourceFiletype(out fileTypeList, out res))
                    {
                        if (fileTypeList != null)
                        {
                            fileTypeList.ForEach(p =>
                            {
                                if (p.name != "云教案" && !p.name.Contains("词") && !p.name.Contains("小测") && !p.name.Contains("任务案例"))
                                {
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        rbt = new RadioButton()
                                        {
                                            Style = (Style)this.FindResource("rbt_Filter"),
                                            Tag = p.id2,
                                            Content = p.name,
                                            GroupName = "Recommand",
                                        };
                                        wp_RecommandFilters.Children.Add(rbt);
                                        rbt.Checked += Rbt_CheckedRecommand;
                                    }));
                                }
                            });
                        }
                    }
                });
            }
        }
        /// <summary>
        /// Rebuilds the book filter buttons: an "全部" button tagged 0, then one per distinct strType
        /// in VM.BookList. The handler is attached after IsChecked is set, so no filter runs while
        /// the buttons are built.
        /// </summary>
        private void GetResourceFileTypeMyBook()
        {
            wp_BookFilters.Children.Clear();
            rbt = new RadioButton()
            {
                Style = (Style)this.FindResource("rbt_Filter"),
                Tag = 0,
                IsChecked = true,
                Content = "全部",
                GroupName = "book"
            };
            rbt.Checked += Rbt_CheckedMyBook;
            wp_BookFilters.Children.Add(rbt);
            var list2 = from k in VM.BookList
                        group k by k.strType into g
                        select g;
            list2.ToList().ForEach(k =>
            {
                rbt = new RadioButton()
                {
                    Style = (Style)this.FindResource("rbt_Filter"),
                    Content = k.Key.ToString(),
                    GroupName = "book",
                    Tag = k.Key.ToString()
                };
                wp_BookFilters.Children.Add(rbt);
                rbt.Checked += Rbt_CheckedMyBook;
            });
        }

        private void Rbt_CheckedMyBook(object sender, RoutedEventArgs e)
        {
            // Tag is "0" or a strType label, read by FilterMyBook.
            this.FilterCodeMyBook = (sender as RadioButton).Tag.ToString();
            FilterMyBook();
        }

        /// <summary>
        /// Same rules as FilterInner, applied to OriBookList with the book search text.
        /// </summary>
        private void FilterMyBook()
        {
            List<ucResourceItemModel> tList = new List<ucResourceItemModel>();
            if (this.FilterCodeMyBook == "0")
            {
                VM.OriBookList.ToList().ForEach(p =>
                {
                    tList.Add(p);
                });
            }
            else
                tList = VM.OriBookList.ToList().FindAll(p => p.strType == FilterCodeMyBook);
            if (!string.IsNullOrEmpty(VM.SearchMyBookText)) 
            {
                tList = tList.ToList().FindAll(p => p.strTitle != null && p.strTitle.Contains(VM.SearchMyBookText));
            }
            if (tList.Count == 0)
                BookListNull.Visibility = Visibility.Visible;
            else
                BookListNull.Visibility = Visibility.Hidden;
            VM.BookList = tList;
        }

        /// <summary>
        /// 我的书架资源筛选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rbt_CheckedMyTray(object sender, RoutedEventArgs e)
        {
            // The first Checked event after construction is ignored. IsInitial is shared with
            // Rbt_CheckedRecommand, so whichever handler fires first uses up the flag.
            if (!IsInitial)
            {
                FilterCodeMyTray = null;
                // A button without a Tag clears the type filter.
                if ((sender as RadioButton).Tag != null)
                    FilterCodeMyTray = (sender as RadioButton).Tag.ToString();
                // Page 1 is requested on a pool thread, and a continuation then raises the page
                // number to 2 and requests it.
                Task.Factory.StartNew(() =>
                {
                    CurrentPageNoMyTray = 1;
                    SearchMyTray(1, (FilterCodeMyTray != null) ? System.Convert.ToInt32(FilterCodeMyTray) : (int?)null, "");
                }).ContinueWith(t =>
                {
                    CurrentPageNoMyTray++;
                    SearchMyTray(CurrentPageNoMyTray, (FilterCodeMyTray != null) ? System.Convert.ToInt32(FilterCodeMyTray) : (int?)null, "");
                });
            }
            IsInitial = false;
        }

        /// <summary>
        /// 推荐资源筛选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Rbt_CheckedRecommand(object sender, RoutedEventArgs e)
        {
            if (!IsInitial)
            {
                FilterCodeRecommand = null;
                if ((sender as RadioButton).Tag != null)
                    FilterCodeRecommand = (sender as RadioButton).Tag.ToString();
                // Same two-page request as the tray handler. SearchRecommand has no busy check, so
                // both pages start their queries.
                Task.Factory.StartNew(() =>
                {
                    CurrentPageNoRecommand = 1;
                    SearchRecommand(1, (FilterCodeRecommand != null) ? System.Convert.ToInt32(FilterCodeRecommand) : (int?)null);
                }).ContinueWith(t =>
                {
                    CurrentPageNoRecommand++;
                    SearchRecommand(CurrentPageNoRecommand, (FilterCodeRecommand != null) ? System.Convert.ToInt32(FilterCodeRecommand) : (int?)null);
                });
            }
            IsInitial = false;
        }
        #endregion

        #region -- 事件 -- 

        /// <summary>
        /// Copies grade, subject, name and section of the open book into the headers of the tray,
        /// inner and recommendation panels.
        /// </summary>
        private void UcResourceCenter_Loaded(object sender, RoutedEventArgs e)
        {
            txt_BookGradeRecommand.Text = txt_BookGradeInner.Text = this.txt_BookGrade.Text = CurrentBookOpenInfo.BookGrade;
            txt_BookSubjectRecommand.Text = txt_BookSubjectInner.Text = this.txt_BookSubject.Text = CurrentBookOpenInfo.BookSubject;
            txt_BookNameRecommand.Text = txt_BookNameInner.Text = this.txt_BookName.Text = CurrentBookOpenInfo.BookName;
            txt_BookNameRecommand.ToolTip = txt_BookNameInner.ToolTip = this.txt_BookName.ToolTip = CurrentBookOpenInfo.BookName;
            txt_BookSectionRecommand.Text = txt_BookSectionInner.Text = this.txt_BookSection.Text = CurrentBookOpenInfo.BookSection;
        }

        private void ScrollViewerMyBook_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
        }

        /// <summary>
        /// Set on each scroll to the first ScrollViewer found inside TrayList.
        /// </summary>
        ScrollViewer scrollViewerMyTray;
        ScrollViewer scrollViewerMyBook;
        ScrollViewer scrollViewerRecommand;
        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // totalCountMyTray, the server total of the last tray page, is compared with the shown
            // count; no more pages are requested once they are equal.
            if (VM.TrayList.Count < totalCountMyTray)
            {
                // Only the first-child chain below TrayList is searched; see
                // FindSimpleVisualChild.
                scrollViewerMyTray = this.FindSimpleVisualChild<ScrollViewer>(TrayList);
                if (isBootomScrollView(scrollViewerMyTray))
                {
                    // Convert.ToInt32 turns a null FilterCodeMyTray into 0 here, whereas the other
                    // callers pass null when no type is selected.
                    CurrentPageNoMyTray++;
                    this.SearchMyTray(CurrentPageNoMyTray, System.Convert.ToInt32(FilterCodeMyTray));
                    try
                    {
                        // The count is read before the new page arrives, since SearchMyTray only
                        // starts its query; with 20 items shown, index 9 is selected and scrolled
                        // into view. Any exception from an out-of-range index is swallowed.
                        TrayList.SelectedIndex = VM.TrayList.Count - 11;
                        TrayList.ScrollIntoView(TrayList.Items[TrayList.SelectedIndex]);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        private void ScrollViewerRecommend_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Paging stops once the shown recommendation count reaches the server total stored by
            // SearchRecommand.
            if (VM.RecommandList.Count < VM.RecommandListTotalCount)
            {
                scrollViewerRecommand = this.FindSimpleVisualChild<ScrollViewer>(RecommandList);
                if (isBootomScrollView(scrollViewerRecommand))
                {
                    CurrentPageNoRecommand++;
                    // As in the tray handler, a null filter is sent as 0.
                    this.SearchRecommand(CurrentPageNoRecommand, System.Convert.ToInt32(FilterCodeRecommand));
                    try
                    {
                        RecommandList.SelectedIndex = VM.RecommandList.Count - 11;
                        RecommandList.ScrollIntoView(RecommandList.Items[RecommandList.SelectedIndex]);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// True only when the view is scrolled away from the top and offset plus viewport height
        /// equals extent height exactly; for offset 400, viewport 200 and extent 600 it returns
        /// true. At offset 0 it is always false, so a list too short to scroll never asks for more
        /// pages.
        /// </summary>
        private bool isBootomScrollView(ScrollViewer view)
        {

            if (view == null)
                return false;

            bool isBottom = false;
            double p = view.VerticalOffset;
            double d = view.ViewportHeight;
            double h = view.ExtentHeight;
            if (p != 0)
            {
                if (p + d == h)
                    isBottom = true;
                else
                    isBottom = false;
            }
            else
                isBottom = false;
            return isBottom;
        }

        /// <summary>
        /// Walks down the visual tree taking child 0 at each level and returns the first element,
        /// the start element included, that is a T. Elements on other branches are never seen; a
        /// node without children makes GetChild throw, which is caught and gives null.
        /// </summary>
        private T FindSimpleVisualChild<T>(DependencyObject element)
            where T : class
        {
            try
            {
                while (element != null)
                {
                    if (element is T)
                    {
                        return element as T;
                    }
                    element = VisualTreeHelper.GetChild(element, 0);
                }
            }
            catch (Exception)
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Starts true; the first Checked event handled by either the tray or the recommendation
        /// filter handler only resets it.
        /// </summary>
        private bool IsInitial = true;
        private void btntray_Click(object sender, RoutedEventArgs e)
        {
            // All seven panels are collapsed first; the tray view then shows only sp_tray, with no
            // bottom panel.
            this.sp_tray.Visibility = this.sp_book.Visibility = this.sp_BookBottom.Visibility = this.sp_InnerBottom.Visibility = this.sp_Inner.Visibility = this.sp_RecommandBottom.Visibility = this.sp_Recommand.Visibility = Visibility.Collapsed;
            this.sp_tray.Visibility = Visibility.Visible;
        }
        private void btnBook_Click(object sender, RoutedEventArgs e)
        {
            // After collapsing all panels, the book view shows its list and bottom panel.
            this.sp_tray.Visibility = this.sp_book.Visibility = this.sp_BookBottom.Visibility = this.sp_InnerBottom.Visibility = this.sp_Inner.Visibility = this.sp_RecommandBottom.Visibility = this.sp_Recommand.Visibility = Visibility.Collapsed;
            this.sp_BookBottom.Visibility = Visibility.Visible;
            this.sp_book.Visibility = Visibility.Visible;
        }

        private void btnInnerRes_Click(object sender, RoutedEventArgs e)
        {
            // After collapsing all panels, the inner resource view shows its list and bottom
            // panel.
            this.sp_tray.Visibility = this.sp_book.Visibility = this.sp_BookBottom.Visibility = this.sp_InnerBottom.Visibility = this.sp_Inner.Visibility = this.sp_RecommandBottom.Visibility = this.sp_Recommand.Visibility = Visibility.Collapsed;
            this.sp_InnerBottom.Visibility = Visibility.Visible;
            this.sp_Inner.Visibility = Visibility.Visible;
        }
        private void btnRecommendRes_Click(object sender, RoutedEventArgs e)
        {
            // After collapsing all panels, the recommendation view shows its list and bottom
            // panel.
            this.sp_tray.Visibility = this.sp_book.Visibility = this.sp_BookBottom.Visibility = this.sp_InnerBottom.Visibility = this.sp_Inner.Visibility = this.sp_RecommandBottom.Visibility = this.sp_Recommand.Visibility = Visibility.Collapsed;
            this.sp_RecommandBottom.Visibility = Visibility.Visible;
            this.sp_Recommand.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Switches the tray between its two list layouts by flipping the visibility of both lists.
        /// </summary>
        private void Format_Checked(object sender, RoutedEventArgs e)
        {
            // Returns while TrayDetailList has not been assigned yet.
            if (TrayDetailList == null) return;
            if (TrayDetailList.Visibility == Visibility.Visible)
                TrayDetailList.Visibility = Visibility.Collapsed;
            else
                TrayDetailList.Visibility = Visibility.Visible;
            if (TrayList.Visibility == Visibility.Visible)
                TrayList.Visibility = Visibility.Collapsed;
            else
                TrayList.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Goes up one folder. With [A, B, C] as the path, SearchMyTray's return branch picks B's
        /// id. A one-entry path is emptied first, which clears the breadcrumb and lets the null
        /// parentId pass through unchanged.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (filePathList != null)
            {
                if (filePathList.Count == 1)
                    filePathList = new List<filePathModel>();
            }
            // Run as a task so the synchronous dispatcher calls in SearchMyTray start from a pool
            // thread.
            Task.Factory.StartNew(() =>
            {
                SearchMyTray(1, (this.FilterCodeMyTray != null) ? System.Convert.ToInt32(this.FilterCodeMyTray) : (int?)null, null, true);
            });
        }

        private void ListBoxItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DataContext of the pressed item; the host receives it on a single left press.
            ucResourceItemModel item = (sender as ListBoxItem).DataContext as ucResourceItemModel;
            if (OnResourceItemDoubleClick != null)
            {
                OnResourceItemDoubleClick(item);
            }
        }
        #endregion

        /// <summary>
        /// Double clicks on tray or book items are passed to the host as OnResourceItemDoubleClick.
        /// </summary>
        private void ListBoxItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Border border = e.OriginalSource as Border;
            // A double click whose source is the Border named "bdMouseOver" is ignored.
            if (border != null && border.Name == "bdMouseOver")
            {//单击
                return;
            }
            ucResourceItemModel item = (sender as ListBoxItem).DataContext as ucResourceItemModel;
            if (OnResourceItemDoubleClick != null)
            {
                OnResourceItemDoubleClick(item);
            }
        }
        /// <summary>
        /// Same as ListBoxItem_MouseDoubleClick, but inner items are reported through
        /// OnInnerResourceItemClick.
        /// </summary>
        private void ListBoxInnerItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Border border = e.OriginalSource as Border;
            if (border != null && border.Name == "bdMouseOver")
            {//单击
                return;
            }
            ucResourceItemModel item = (sender as ListBoxItem).DataContext as ucResourceItemModel;
            if (OnInnerResourceItemClick != null)
            {
                OnInnerResourceItemClick(item);
            }
        }
        /// <summary>
        /// One handler for all four search boxes, chosen by the sender's Name. Tag is true while
        /// the box has text. The book and inner boxes filter locally on each change. The tray box
        /// re-queries page 1, and its busy check folds fast typing into one follow-up query. The
        /// recommendation box requests page 1 with a page size of 13.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if ((sender as TextBox).Name == "txtSearchMyBook")
            {
                VM.SearchMyBookText = (sender as TextBox).Text;
                if (VM.SearchMyBookText.Length > 0)
                    (sender as TextBox).Tag = true;
                else
                    (sender as TextBox).Tag = false;
                FilterMyBook();
            }
            else if ((sender as TextBox).Name == "txtSearchMyTray")
            {
                VM.SearchMyTrayText = (sender as TextBox).Text;
                if (VM.SearchMyTrayText.Length > 0)
                    (sender as TextBox).Tag = true;
                else
                    (sender as TextBox).Tag = false;
                this.SearchMyTray(1, (FilterCodeMyTray != null) ? System.Convert.ToInt32(FilterCodeMyTray) : (int?)null);
            }
            else if ((sender as TextBox).Name == "txtSearchInner")
            {
                VM.SearchInnerText = (sender as TextBox).Text;
                if (VM.SearchInnerText.Length > 0)
                    (sender as TextBox).Tag = true;
                else
                    (sender as TextBox).Tag = false;
                FilterInner();
            }
            else if ((sender as TextBox).Name == "txtSearchRecommand")
            {
                VM.SearchRecommandText = (sender as TextBox).Text;
                if (VM.SearchRecommandText.Length > 0)
                    (sender as TextBox).Tag = true;
                else
                    (sender as TextBox).Tag = false;
                this.SearchRecommand(1, (this.FilterCodeRecommand != null) ? System.Convert.ToInt32(this.FilterCodeRecommand) : (int?)null, false, 13);
            }
        }

        /// <summary>
        /// Resets all four searches, then loads pages 1 and 2 of both server lists. Setting a box's
        /// Text to empty raises TextChanged only if it held text, and that handler may itself start
        /// a page 1 query.
        /// </summary>
        public void InitialMyTray()
        {
            txtSearchMyTray.Text = string.Empty;
            txtSearchRecommand.Text = string.Empty;
            txtSearchInner.Text = string.Empty;
            txtSearchMyBook.Text = string.Empty;
            VM.SearchMyTrayText = string.Empty;
            VM.SearchRecommandText = string.Empty;
            VM.SearchInnerText = string.Empty;
            VM.SearchMyBookText = string.Empty;
            CurrentPageNoMyTray = 1;
            CurrentPageNoRecommand = 1;
            // SearchMyTray and SearchRecommand only start background work, so both page 1 queries
            // are in flight when the continuation runs.
            Task.Factory.StartNew(()=> {
                SearchMyTray(1, null, "", false);
                SearchRecommand(1, null, true);
            }).ContinueWith(t=> {
                // Page 2 waits for page 1, which is still loading, so the busy check does not drop it.
                System.Threading.SpinWait.SpinUntil(() => !VM.IsBusy);
                // The SpinWait above waits only for the tray; the recommendation page 2 starts at
                // once, which SearchRecommand allows because it has no busy check.
                CurrentPageNoMyTray++;
                SearchMyTray(CurrentPageNoMyTray, null, "", false);
                CurrentPageNoRecommand++;
                SearchRecommand(CurrentPageNoRecommand, null, true);
            });
        }

        /// <summary>
        /// The button's Tag names the search box to clear. The VM text is cleared first; clearing
        /// the box then raises TextChanged, which re-filters or re-queries that panel with the
        /// empty text.
        /// </summary>
        private void btnClear_Click_1(object sender, RoutedEventArgs e)
        {
            if ((sender as Button).Tag.ToString() == "txtSearchMyTray")
            {
                this.txtSearchMyTray.Text = VM.SearchMyTrayText = "";
            }
            else if ((sender as Button).Tag.ToString() == "txtSearchMyBook")
            {
                this.txtSearchMyBook.Text = VM.SearchMyBookText = "";
            }
            else if ((sender as Button).Tag.ToString() == "txtSearchInner")
            {
                this.txtSearchInner.Text = VM.SearchInnerText = "";
            }
            else if ((sender as Button).Tag.ToString() == "txtSearchRecommand")
            {
                this.txtSearchRecommand.Text = VM.SearchRecommandText = "";
            }
        }

        /// <summary>
        /// 设置章节名称
        /// </summary>
        /// <param name="ChapterName"></param>
        public void SetChapterName(string ChapterName)
        {
            // Runs through the dispatcher, so it may be called from any thread; it sets the
            // chapter name and tooltip in all three panel headers.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                txt_BookChapterRecommand.Text = txt_BookChapterInner.Text= this.txt_BookChapter.Text = ChapterName;
                txt_BookChapter.ToolTip = txt_BookChapterRecommand.ToolTip = txt_BookChapterInner.ToolTip = ChapterName;
            }));
        }
    }

}
