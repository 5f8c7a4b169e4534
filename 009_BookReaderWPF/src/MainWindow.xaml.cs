using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using BookCore.Entity;
using BookCore.Util;
using BookReader.WPF.Controls;
using BookReader.WPF.Dialog;
using BookReader.WPF.Entity;
using BookReader.WPF.Handler;
using BookUI.WPF.Helper;
using DigiBook.Entity;
using MyMessageHub;

namespace BookReader.WPF
{
    /// <summary>
    /// The reader window: the PDF page view with the floating toolbar, the catalog, the resource
    /// centre, the download progress bar and the dialogs over it. The shelf sets the properties
    /// below, then calls Show(); the book opens on Loaded at StartIndex.
    /// </summary>
    public partial class MainWindow : Window
    {
        public delegate void PreViewInteractionHandler(string url);
        /// <summary>
        /// An interactive tool (互动工具) chosen in the resource centre goes to the host's preview.
        /// </summary>
        public static event PreViewInteractionHandler PreViewInteractionEvent;

        /// <summary>
        /// Raised with BookInfo as sender when the user asks to download a book read online.
        /// </summary>
        public event EventHandler OnlineReadingDownload;

        public string Platform { get; set; }

        private BookOpenInfo bookInfo;
        public BookOpenInfo BookInfo
        {
            get { return bookInfo; }
            set
            {
                bookInfo = value;
                // The resource centre reads the open book from its static property when it loads.
                ucResourceCenter.CurrentBookOpenInfo = value;
            }
        }

        public UserInfo UserInfo { get; set; }
        public int StartIndex { get; set; }
        public bool IsOLOpen { get; set; }
        public string BookUrl { get; set; }
        public string BookFileName { get; set; }
        public bool HideToolBar { get; set; }

        /// <summary>
        /// Told Hidden once the book is open (the host hides or marks its own window).
        /// </summary>
        public Util.SetOwnerVisibility dlgSetOwnerVisibility;

        public ucProgressBarVM ucProgressBarVM { get; } = new ucProgressBarVM();

        private readonly SelectItemHandler selectItemHandler;
        /// <summary>This window's toolbar model (ucToolBarV1.VM is the one built last).</summary>
        private readonly ucToolBarV1VM toolBarVM;
        private ResOpenHelper resOpenHelper;
        private bool resourceCenterLoaded;

        public MainWindow()
        {
            InitializeComponent();
            progressBar.DataContext = ucProgressBarVM;
            selectItemHandler = new SelectItemHandler(this);
            toolBarVM = ucToolBarV1.VM;
            toolBarVM.btnClickEvent += ToolBar_btnClickEvent;
            toolBarVM.IsSinglePage = true; // the page view opens on one page
            view_control.PageLeftBtnDown += View_PageLeftBtnDown;
            view_control.AnnotClicked += View_AnnotClicked;
            catalog.CatalogSelectedChanged += (s, c) => view_control.GoToPage(c.Page);
            resourceCenter.OnResourceItemDoubleClick += ResourceCenter_OnResourceItemOpen;
            resourceCenter.OnInnerResourceItemClick += ResourceCenter_OnResourceItemOpen;
        }

        /// <summary>
        /// Physical (PDF) page index shown now; the shelf saves it on Closing.
        /// </summary>
        public int GetCurpagePhiIndex()
        {
            return view_control.GetCurPageIndex();
        }

        /// <summary>
        /// Shows a toolbar button as selected ("upon") or not ("normal"), for SelectItemHandler. Only
        /// the resource centre goes through the handler; the toolbar model checks the other buttons.
        /// </summary>
        public void setMainBtnStatus(string tag, string status)
        {
            if (tag == "ResourceCenter")
                toolBarVM.IsResCenterCheck = status == "upon" ? "true" : "false";
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (HideToolBar)
                toolCanvas.Visibility = Visibility.Collapsed;
            btnDownload.Visibility = IsOLOpen ? Visibility.Visible : Visibility.Collapsed;

            var g = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
            view_control.Platform = Platform;
            view_control.DpiX = (int)g.DpiX;
            view_control.DpiY = (int)g.DpiY;

            string file = IsOLOpen ? BookUrl : BookInfo.FullName;
            MessageHub.Register("OnlineReadingDownloadExceptional", OnlineReadingDownloadExceptional);
            if (!view_control.OpenPDF(file))
                return;
            view_control.GoToPage(StartIndex);

            // The book's resources (annot.json of the book and of this user) are laid over the pages.
            view_control.AddClientResJson(BookReaderApi.LoadAnnotJson(BookInfo.FullName, UserInfo));
            resOpenHelper = new ResOpenHelper(BookInfo) { User = UserInfo?.Id };

            catalog.catalogs = view_control.GetBookCatalog();
            catalog.Initial();
            if (catalog.catalogs.Count > 0)
                catalog.Visibility = Visibility.Visible;

            dlgSetOwnerVisibility?.Invoke(Visibility.Hidden, this);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            toolBarVM.btnClickEvent -= ToolBar_btnClickEvent;
            MessageHub.UnRegister("OnlineReadingDownloadExceptional", OnlineReadingDownloadExceptional);
            view_control.Release();
        }

        /// <summary>The shelf's download of this book failed (sent from its download threads).</summary>
        private bool OnlineReadingDownloadExceptional(params object[] args)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                ucProgressBarVM.ProgressBarVis = Visibility.Collapsed;
                Toast.Show(gridMain, "网络连接异常，请稍后再试");
            }));
            return true;
        }

        private void Canvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            view_control.UpdateControlSize();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Left || e.Key == Key.PageUp)
                view_control.GoToPrePage();
            else if (e.Key == Key.Right || e.Key == Key.PageDown)
                view_control.GoToNextPage();
        }

        private void btnDownload_Click(object sender, RoutedEventArgs e)
        {
            OnlineReadingDownload?.Invoke(BookInfo, EventArgs.Empty);
        }

        /// <summary>
        /// Toolbar codes (ucToolBarV1VM.btnCmd): 09 pen panel with colours 09_01..09_03 and widths
        /// 09_04/09_05, 10 eraser panel with sizes 10_02/10_03 (10_01 clears the ink), 11 hide panel
        /// with 11_01..11_03, 901 single/double page, Insert, More with ZoomIn/ZoomOut, ResourceCenter.
        /// </summary>
        private void ToolBar_btnClickEvent(string par)
        {
            var vm = toolBarVM;
            // The page takes ink only while the pen or eraser button shows selected; the codes that
            // clear that (ucToolBarV1VM.btnCmd) put the page back to normal.
            if (vm.IsOpenPenPanelCheck != "true" && vm.IsOpenEraserPanelCheck != "true")
                view_control.SetToolMode(ToolMode.NORMAL_MODE);
            switch (par)
            {
                case "ResourceCenter":
                    selectItemHandler.SwitchSelect(par);
                    bool show = selectItemHandler.IsExist(par);
                    resourceCenter.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
                    if (show && !resourceCenterLoaded)
                    {
                        resourceCenterLoaded = true;
                        resourceCenter.currentChapterId = view_control.GetChapterId(view_control.GetCurPageIndex());
                        var annots = AnnotInfoUtil.Instance.GetBookAnnotInfos();
                        resourceCenter.GetInnerResource(annots.FindAll(a => a.Platform == BookCore.Entity.Platform.PRODUCT));
                        resourceCenter.GetMyBookResource(annots.FindAll(a => a.Platform != BookCore.Entity.Platform.PRODUCT)
                            .GroupBy(a => a.PageIndex).ToDictionary(k => k.Key, k => k.ToList()));
                        resourceCenter.InitialMyTray();
                        resourceCenter.GetResourceFileTypeMyTray();
                        resourceCenter.GetResourceFileTypeRecommand();
                    }
                    break;
                case "09":
                    vm.IsOpenPenPanel = !vm.IsOpenPenPanel;
                    break;
                case "10":
                    vm.IsOpenEraserPanel = !vm.IsOpenEraserPanel;
                    break;
                case "09_01":
                case "09_02":
                case "09_03":
                    view_control.PenAttributes.Color = par == "09_01" ? Colors.Red : par == "09_02" ? Colors.Blue : Colors.Yellow;
                    view_control.SetToolMode(ToolMode.INK_MODE);
                    break;
                case "09_04":
                case "09_05":
                    view_control.PenAttributes.Width = view_control.PenAttributes.Height = par == "09_04" ? PencilWidth.Thick : PencilWidth.Thin;
                    view_control.SetToolMode(ToolMode.INK_MODE);
                    break;
                case "10_01":
                    view_control.ClearInk();
                    break;
                case "10_02":
                case "10_03":
                    view_control.SetEraserSize(2 * (par == "10_02" ? EraseRadiuss.Small : EraseRadiuss.Large));
                    view_control.SetToolMode(ToolMode.ERASER_MODE);
                    break;
                case "901":
                    // ucToolBarV1VM flips IsSinglePage after this event: the view takes the state it flips to.
                    view_control.SetPageMode(vm.IsSinglePage ? PageMode.DoublePage : PageMode.SinglePage);
                    break;
                case "Insert":
                    // The note goes where the page is pressed next (View_PageLeftBtnDown).
                    view_control.SetToolMode(ToolMode.INSERT_MODE);
                    break;
                case "ZoomIn":
                    view_control.ZoomIn();
                    break;
                case "ZoomOut":
                    view_control.ZoomOut();
                    break;
                case "11":
                    vm.IsOpenHidePanel = !vm.IsOpenHidePanel;
                    break;
                case "More":
                    vm.IsOpenMorePanel = !vm.IsOpenMorePanel;
                    break;
                case "11_01":
                    vm.IsHideBookRes = !vm.IsHideBookRes;
                    HideOrShow(vm.IsHideBookRes, BookCore.Entity.Platform.PRODUCT, a => true);
                    break;
                case "11_02":
                    vm.IsHideRemarkRes = !vm.IsHideRemarkRes;
                    HideOrShow(vm.IsHideRemarkRes, BookCore.Entity.Platform.PC, a => a.Type == AnnoType.Mark);
                    break;
                case "11_03":
                    vm.IsHideMyRes = !vm.IsHideMyRes;
                    HideOrShow(vm.IsHideMyRes, BookCore.Entity.Platform.PC, a => a.Type != AnnoType.Mark);
                    break;
            }
        }

        /// <summary>
        /// After Insert, a press on the page opens the insert dialog there; the note it gives is laid
        /// on the page and saved in the user's annot.json.
        /// </summary>
        private void View_PageLeftBtnDown(string toolMode)
        {
            if (toolMode != ToolMode.INSERT_MODE)
                return;
            view_control.SetToolMode(ToolMode.NORMAL_MODE);
            Point p = Mouse.GetPosition(view_control);
            dialogHandler.GetInsertAnnotation(view_control.GetCurBookPageIndex(), (int)p.X, (int)p.Y).OnInsertAnnotation = (page, x, y, text) =>
            {
                AnnotInfo ai = BookReaderApi.NewNote(BookInfo.BookId, view_control.GetChapterId(page), page, x, y, text);
                if (view_control.AddAnnotByTopLeft(ai, out string id))
                    AnnotInfoUtil.Instance.AddAnnotInfo(ai);
            };
        }

        /// <summary>
        /// A note's marker shows the note (its 插入 opens it in the insert dialog to edit it); any
        /// other resource opens through ResOpenHelper.
        /// </summary>
        private void View_AnnotClicked(AnnotInfo annotInfo)
        {
            if (annotInfo.Type != AnnoType.Mark)
            {
                resOpenHelper?.Open(annotInfo, this, false);
                return;
            }
            dialogHandler.GetInsertAnnotationEdit(annotInfo).OnInsertAnnotation = a =>
                dialogHandler.GetInsertAnnotation(a.PageIndex, a.X, a.Y, a).OnEditAnnotation = ai =>
                {
                    if (view_control.EditAnnot(ai))
                        AnnotInfoUtil.Instance.UpdateAnnotInfo(ai);
                };
        }

        private void HideOrShow(bool hide, string platform, Func<AnnotInfo, bool> which)
        {
            List<string> types = AnnotInfoUtil.Instance.GetBookAnnotInfos()
                .Where(a => a.Platform == platform && which(a)).Select(a => a.Type).Distinct().ToList();
            if (hide)
                view_control.HideAnnot(platform, types);
            else
                view_control.ShowAnnot(platform, types);
        }

        /// <summary>
        /// As winResourceCenter: a folder opens in the tray, an interactive tool goes to the host's
        /// preview, anything else opens through ResOpenHelper.
        /// </summary>
        private void ResourceCenter_OnResourceItemOpen(ucResourceItemModel model)
        {
            if (model.strType == "文件夹")
            {
                resourceCenter.filePathList = model.filePathList;
                int? code = null;
                if (resourceCenter.FilterCodeMyTray != null)
                    code = System.Convert.ToInt32(resourceCenter.FilterCodeMyTray);
                resourceCenter.SearchMyTray(1, code, model.fileId, false, 10);
                return;
            }
            if (model.strType == "互动工具")
            {
                PreViewInteractionEvent?.Invoke(model.onlineUri);
                return;
            }
            AnnotInfo annotInfo = model.annotInfo;
            if (string.IsNullOrEmpty(annotInfo.Id))
            {
                annotInfo = new AnnotInfo
                {
                    Id = model.fileId,
                    BookId = BookInfo.FullName,
                    OnlineResId = model.onlineResID,
                    OnlineDirectPlay = true,
                    Name = model.strTitle,
                    Url = model.onlineUri,
                    Type = Utils.ConstantType.ResCenterTypeToAnnoType(model.TypeId)
                };
            }
            resOpenHelper?.Open(annotInfo, this, false);
        }
    }
}
