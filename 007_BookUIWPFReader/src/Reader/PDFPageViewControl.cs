using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BookCore.Entity;
using BookCore.Interface;
using foxit.common;
using foxit.common.fxcrt;
using foxit.pdf;
using Newtonsoft.Json;

namespace BookUI.WPF.Reader
{
    /// <summary>
    /// Page view of the reader: one PDF page at a time through the Foxit engine, with the book's
    /// annotations laid over it and an ink layer. Book page indices equal PDF page indices (the
    /// book carries no page map the view could read).
    /// </summary>
    public class PDFPageViewControl : UserControl, IPDFPageViewControl
    {
        private PDFDoc doc;
        private string fileName;
        private int curPage;
        private float scale = 1f;
        private readonly List<AnnotInfo> annots = new List<AnnotInfo>();
        private readonly HashSet<string> hidden = new HashSet<string>();
        private readonly Canvas page = new Canvas { Background = Brushes.White };
        private readonly Canvas annotLayer = new Canvas();
        private readonly InkCanvas ink = new InkCanvas { Background = Brushes.Transparent, EditingMode = InkCanvasEditingMode.None };

        public PDFPageViewControl()
        {
            page.Children.Add(ink);
            page.Children.Add(annotLayer);
            Content = page;
        }

        /// <summary>Platform the book is read on (Platform.PC, Platform.PRODUCT ...).</summary>
        public string Platform { get; set; }
        public int DpiX { get; set; } = 96;
        public int DpiY { get; set; } = 96;

        public bool OpenPDF(string fileName)
        {
            Release();
            PDFDoc d = new PDFDoc(fileName);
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
            annots.Clear();
            ink.Strokes.Clear();
            annotLayer.Children.Clear();
        }

        /// <summary>info.X/Y are device pixels from the page's top-left; they are stored in page space.</summary>
        public bool AddAnnotByTopLeft(AnnotInfo info, out string id)
        {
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
            GoToPage(curPage - 1);
        }

        public void GoToNextPage()
        {
            GoToPage(curPage + 1);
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

        /// <summary>The engine gives the view no outline, so the catalog is empty.</summary>
        public List<Catalog> GetBookCatalog()
        {
            return new List<Catalog>();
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

        /// <summary>Display matrix of a book page at the current zoom, null when it is not loaded.</summary>
        private Matrix2D PageMatrix(int bookPage)
        {
            PDFPage p = doc == null || doc.IsEmpty() ? null : doc.GetPage(bookPage);
            if (p == null) return null;
            if (!p.IsParsed()) p.StartParse(0, null, false);
            int w = (int)(p.GetWidth() / 72 * DpiX * scale);
            int h = (int)(p.GetHeight() / 72 * DpiY * scale);
            return p.GetDisplayMatrix(0, 0, w, h, Rotation.e_Rotation0);
        }

        private void ShowPage()
        {
            PDFPage p = doc == null || doc.IsEmpty() ? null : doc.GetPage(curPage);
            page.Width = p == null ? 0 : p.GetWidth() / 72 * DpiX * scale;
            page.Height = p == null ? 0 : p.GetHeight() / 72 * DpiY * scale;
            ink.Width = page.Width;
            ink.Height = page.Height;
            ShowAnnots();
        }

        /// <summary>One marker per visible annotation of the current page, at its place on the page.</summary>
        private void ShowAnnots()
        {
            annotLayer.Children.Clear();
            Matrix2D m = PageMatrix(curPage);
            if (m == null) return;
            foreach (AnnotInfo a in GetCurPageAnnotInfos()) {
                if (hidden.Contains(a.Platform + "|" + a.Type)) continue;
                float x = a.XF, y = a.YF;
                m.TransformPoint(ref x, ref y);
                Border marker = new Border {
                    Width = Constants.ANNOT_IMAGE_WIDTH, Height = Constants.ANNOT_IMAGE_WIDTH,
                    Background = Brushes.SteelBlue, ToolTip = a.Name, Tag = a
                };
                Canvas.SetLeft(marker, x);
                Canvas.SetTop(marker, y);
                annotLayer.Children.Add(marker);
            }
        }
    }
}
