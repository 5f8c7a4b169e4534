using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using BookCore.Entity;
using BookCore.Interface;
using BookCore.Util;
using foxit.common;
using foxit.common.fxcrt;
using foxit.pdf;
using Newtonsoft.Json;

namespace BookUI.WPF.Reader
{
    /// <summary>
    /// Page view of the reader: one PDF page at a time (two side by side in double-page mode)
    /// through the Foxit engine, with the book's annotations laid over it and an ink layer. Book
    /// page indices equal PDF page indices (the shelf keeps bookPageMap.json beside the book, but
    /// the view doesn't read it).
    /// </summary>
    public class PDFPageViewControl : UserControl, IPDFPageViewControl
    {
        private PDFDoc doc;
        private string fileName;
        private int curPage;
        private float scale = 1f;
        private PageMode pageMode = PageMode.SinglePage;
        private string toolMode = ToolMode.NORMAL_MODE;
        private readonly List<AnnotInfo> annots = new List<AnnotInfo>();
        private readonly HashSet<string> hidden = new HashSet<string>();
        private readonly Canvas page = new Canvas { Background = Brushes.White };
        private readonly Image pageImage = new Image();
        private readonly Canvas annotLayer = new Canvas();
        private readonly InkCanvas ink = new InkCanvas { Background = Brushes.Transparent, EditingMode = InkCanvasEditingMode.None };

        public PDFPageViewControl()
        {
            page.Children.Add(pageImage);
            page.Children.Add(ink);
            page.Children.Add(annotLayer);
            page.MouseLeftButtonDown += (s, e) => PageLeftBtnDown?.Invoke(toolMode);
            Content = page;
        }

        /// <summary>A left press on the page (not on a marker), with the tool mode set.</summary>
        public event OnPageLeftBtnDown PageLeftBtnDown;

        /// <summary>A click on an annotation's marker.</summary>
        public event Action<AnnotInfo> AnnotClicked;

        /// <summary>Colour and width of the pen's strokes.</summary>
        public DrawingAttributes PenAttributes => ink.DefaultDrawingAttributes;

        /// <summary>
        /// ToolMode.INK_MODE draws on the page, ERASER_MODE erases ink, the others leave the ink
        /// alone (INSERT_MODE is told with the next press on the page).
        /// </summary>
        public void SetToolMode(string mode)
        {
            toolMode = mode;
            // Set through None, so a changed eraser size takes effect.
            ink.EditingMode = InkCanvasEditingMode.None;
            if (mode == ToolMode.INK_MODE) ink.EditingMode = InkCanvasEditingMode.Ink;
            else if (mode == ToolMode.ERASER_MODE) ink.EditingMode = InkCanvasEditingMode.EraseByPoint;
        }

        /// <summary>Size of the eraser across, in device pixels.</summary>
        public void SetEraserSize(double size)
        {
            ink.EraserShape = new EllipseStylusShape(size, size);
        }

        /// <summary>Double-page mode shows the current page and the next and turns two at a time.</summary>
        public void SetPageMode(PageMode mode)
        {
            pageMode = mode;
            ShowPage();
        }

        private int PagesShown => pageMode == PageMode.DoublePage ? 2 : 1;

        /// <summary>Platform the book is read on (Platform.PC, Platform.PRODUCT ...).</summary>
        public string Platform { get; set; }
        public int DpiX { get; set; } = 96;
        public int DpiY { get; set; } = 96;

        public bool OpenPDF(string fileName)
        {
            Release();
            AsyncFileRead_url reader = null;
            if (fileName.StartsWith("http", StringComparison.OrdinalIgnoreCase)) {
                // A book read online: the engine reads it in byte ranges from the server.
                reader = new AsyncFileRead_url();
                if (!reader.loadFile(fileName, false).Result) return false;
            }
            PDFDoc d = reader == null ? new PDFDoc(fileName) : new PDFDoc(reader, false);
            if (d.Load(null) != ErrorCode.e_ErrSuccess) return false;
            doc = d;
            this.fileName = fileName;
            curPage = 0;
            ShowPage();
            return true;
        }

        public void Release()
        {
            doc = null;
            fileName = null;
            pageImage.Source = null;
            annots.Clear();
            ink.Strokes.Clear();
            annotLayer.Children.Clear();
        }

        /// <summary>
        /// info.X/Y are device pixels from the page's top-left; they are stored in page space. In
        /// double-page mode a point right of the current page lies on the next.
        /// </summary>
        public bool AddAnnotByTopLeft(AnnotInfo info, out string id)
        {
            float w = (float)PageWidth(info.PageIndex);
            if (pageMode == PageMode.DoublePage && info.PageIndex == GetCurBookPageIndex() && info.XF >= w && Page(curPage + 1) != null) {
                info.XF -= w;
                info.PageIndex++;
            }
            Matrix2D m = PageMatrix(info.PageIndex);
            if (m != null) {
                Matrix2D rev = new Matrix2D();
                rev.SetReverse(m);
                float x = info.XF, y = info.YF;
                rev.TransformPoint(ref x, ref y);
                info.XF = x;
                info.YF = y;
            }
            return AddAnnot(info, out id);
        }

        /// <summary>info.X/Y are in page space (points).</summary>
        public bool AddAnnot(AnnotInfo info, out string id)
        {
            if (string.IsNullOrEmpty(info.Id)) info.Id = Guid.NewGuid().ToString("N");
            id = info.Id;
            annots.Add(info);
            ShowAnnots();
            return true;
        }

        /// <summary>Adds the annotations of a client annot.json (a JSON list of AnnotInfo).</summary>
        public bool AddClientResJson(string clientResJson)
        {
            try {
                List<AnnotInfo> list = JsonConvert.DeserializeObject<List<AnnotInfo>>(clientResJson);
                if (list != null) annots.AddRange(list);
                ShowAnnots();
                return true;
            } catch (JsonException) {
                return false;
            }
        }

        public bool EditAnnot(AnnotInfo info)
        {
            int i = annots.FindIndex(a => a.Id == info.Id);
            if (i < 0) return false;
            annots[i] = info;
            ShowAnnots();
            return true;
        }

        public void UpdateControlSize()
        {
            ShowPage();
        }

        public void GoToPage(int page_index)
        {
            if (doc == null || page_index < 0 || page_index >= doc.GetPageCount()) return;
            curPage = page_index;
            ShowPage();
        }

        public void GoToPrePage()
        {
            // Fewer pages than are shown lie before: back to the first page.
            if (curPage > 0)
                GoToPage(Math.Max(0, curPage - PagesShown));
        }

        public void GoToNextPage()
        {
            GoToPage(curPage + PagesShown);
        }

        public int GetCurPageIndex()
        {
            return curPage;
        }

        public int GetCurBookPageIndex()
        {
            return GetBookPageIndex(curPage);
        }

        public int GetBookPageIndex(int pageIndex)
        {
            return pageIndex;
        }

        /// <summary>Chapter of the first annotation on that page; null when it has none.</summary>
        public string GetChapterId(int pageIndex)
        {
            int bookPage = GetBookPageIndex(pageIndex);
            return annots.Find(a => a.PageIndex == bookPage && !string.IsNullOrEmpty(a.ChapterId))?.ChapterId;
        }

        public void ZoomOut()
        {
            scale /= 1.25f;
            ShowPage();
        }

        public void ZoomIn()
        {
            scale *= 1.25f;
            ShowPage();
        }

        public void ClearInk()
        {
            ink.Strokes.Clear();
        }

        public void HideAnnot(string platform, List<string> type)
        {
            foreach (string t in type) hidden.Add(platform + "|" + t);
            ShowAnnots();
        }

        public void ShowAnnot(string platform, List<string> type)
        {
            foreach (string t in type) hidden.Remove(platform + "|" + t);
            ShowAnnots();
        }

        public string GetBookFolder()
        {
            return fileName == null ? null : System.IO.Path.GetDirectoryName(fileName);
        }

        public List<AnnotInfo> GetCurPageAnnotInfos()
        {
            int bookPage = GetCurBookPageIndex();
            return annots.FindAll(a => a.PageIndex == bookPage);
        }

        /// <summary>The document's bookmarks (outline), empty when it has none.</summary>
        public List<Catalog> GetBookCatalog()
        {
            Bookmark root = doc?.GetRootBookmark();
            return root == null || root.IsEmpty() ? new List<Catalog>() : Catalogs(root.GetFirstChild());
        }

        /// <summary>A bookmark and its siblings, each with its children.</summary>
        private List<Catalog> Catalogs(Bookmark b)
        {
            List<Catalog> list = new List<Catalog>();
            for (; !b.IsEmpty(); b = b.GetNextSibling())
                list.Add(new Catalog { Title = b.GetTitle(), Page = b.GetDestination().GetPageIndex(doc), Children = Catalogs(b.GetFirstChild()) });
            return list;
        }

        /// <summary>Opens the same file again and returns to the page shown.</summary>
        public void Reload()
        {
            if (fileName == null) return;
            int p = curPage;
            List<AnnotInfo> kept = new List<AnnotInfo>(annots);
            if (!OpenPDF(fileName)) return;
            annots.AddRange(kept);
            GoToPage(p);
            ShowAnnots();
        }

        /// <summary>Display matrix of a book page at the current zoom, left device pixels from the view's left; null when it is not loaded.</summary>
        private Matrix2D PageMatrix(int bookPage, int left = 0)
        {
            PDFPage p = Page(bookPage);
            if (p == null) return null;
            if (!p.IsParsed()) p.StartParse(0, null, false);
            int w = (int)(p.GetWidth() / 72 * DpiX * scale);
            int h = (int)(p.GetHeight() / 72 * DpiY * scale);
            return p.GetDisplayMatrix(left, 0, w, h, Rotation.e_Rotation0);
        }

        /// <summary>The loaded PDF page at that index, null when there is none.</summary>
        private PDFPage Page(int index)
        {
            return doc == null || doc.IsEmpty() || index < 0 || index >= doc.GetPageCount() ? null : doc.GetPage(index);
        }

        private double PageWidth(int index)
        {
            PDFPage p = Page(index);
            return p == null ? 0 : p.GetWidth() / 72 * DpiX * scale;
        }

        private void ShowPage()
        {
            PDFPage p = Page(curPage);
            page.Width = PageWidth(curPage) + (pageMode == PageMode.DoublePage ? PageWidth(curPage + 1) : 0);
            page.Height = p == null ? 0 : p.GetHeight() / 72 * DpiY * scale;
            ink.Width = page.Width;
            ink.Height = page.Height;
            pageImage.Source = RenderPages();
            ShowAnnots();
        }

        /// <summary>The pages shown, side by side, drawn by the engine at their display matrices; null when none is loaded.</summary>
        private ImageSource RenderPages()
        {
            if ((int)page.Width <= 0 || (int)page.Height <= 0) return null;
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap((int)page.Width, (int)page.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            using (MemoryStream ms = new MemoryStream()) {
                Renderer renderer = new Renderer(bmp, false);
                double left = 0;
                for (int i = curPage; i < curPage + PagesShown && Page(i) != null; left += PageWidth(i++))
                    renderer.StartRender(Page(i), PageMatrix(i, (int)left), null);
                // PNG keeps the alpha, so the canvas's white shows where the engine drew nothing.
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                ms.Position = 0;
                return System.Windows.Media.Imaging.BitmapFrame.Create(ms, System.Windows.Media.Imaging.BitmapCreateOptions.None,
                    System.Windows.Media.Imaging.BitmapCacheOption.OnLoad);
            }
        }

        /// <summary>One marker per visible annotation of the pages shown, at its place on its page.</summary>
        private void ShowAnnots()
        {
            annotLayer.Children.Clear();
            double left = 0;
            for (int i = curPage; i < curPage + PagesShown; left += PageWidth(i++)) {
                Matrix2D m = PageMatrix(i);
                if (m == null) return;
                int bookPage = GetBookPageIndex(i);
                foreach (AnnotInfo a in annots.FindAll(x => x.PageIndex == bookPage)) {
                    if (hidden.Contains(a.Platform + "|" + a.Type)) continue;
                    float x = a.XF, y = a.YF;
                    m.TransformPoint(ref x, ref y);
                    Border marker = new Border {
                        Width = Constants.ANNOT_IMAGE_WIDTH, Height = Constants.ANNOT_IMAGE_WIDTH,
                        Background = Brushes.SteelBlue, ToolTip = a.Name, Tag = a
                    };
                    marker.MouseLeftButtonDown += (s, e) => {
                        e.Handled = true;
                        AnnotClicked?.Invoke(a);
                    };
                    Canvas.SetLeft(marker, left + x);
                    Canvas.SetTop(marker, y);
                    annotLayer.Children.Add(marker);
                }
            }
        }
    }
}
