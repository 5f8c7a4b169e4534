using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BookCore.Entity;
using BookCore.Util;
using BookReader.WPF.Controls;
using BookReader.WPF.Entity;
using BookReader.WPF.Handler;
using BookUI.WPF.Helper;
using DigiBook.Entity;

namespace BookReader.WPF
{
    /// <summary>
    /// The reader window: the PDF page view with the floating toolbar, the catalog, the resource
    /// centre and the download progress bar. The shelf sets the properties below, then calls
    /// Show(); the book opens on Loaded at StartIndex.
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
            if (!view_control.OpenPDF(file))
                return;
            view_control.GoToPage(StartIndex);

            // The book's resources (annot.json of the book and of this user) are laid over the pages.
            string folder = Path.GetDirectoryName(BookInfo.FullName);
            AnnotInfoUtil.Instance.Load(folder, BookCore.Entity.Platform.PC, UserInfo?.UserName);
            view_control.AddClientResJson(Newtonsoft.Json.JsonConvert.SerializeObject(AnnotInfoUtil.Instance.GetBookAnnotInfos()));
            resOpenHelper = new ResOpenHelper(BookInfo) { User = UserInfo?.UserName };

            catalog.catalogs = view_control.GetBookCatalog();
            catalog.Initial();
            if (catalog.catalogs.Count > 0)
                catalog.Visibility = Visibility.Visible;

            dlgSetOwnerVisibility?.Invoke(Visibility.Hidden, this);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            toolBarVM.btnClickEvent -= ToolBar_btnClickEvent;
            view_control.Release();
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
        /// Toolbar codes (ucToolBarV1VM.btnCmd): 09 pen, 10 eraser (10_01 clears the ink), 11 hide
        /// panel with 11_01..11_03, More, ResourceCenter.
        /// </summary>
        private void ToolBar_btnClickEvent(string par)
        {
            var vm = toolBarVM;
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
                case "10_01":
                    view_control.ClearInk();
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
