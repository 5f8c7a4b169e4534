/*
 * Declares a PDF page view: opening and releasing a file, adding and editing annotations from
 * AnnotInfo records, page navigation and zoom, showing or hiding annotations by platform and type
 * list, and reading catalog and annotation data. The add methods report success as a bool and pass
 * the new id out.
 */
using System;
using System.Collections.Generic;
using BookCore.Entity;

namespace BookCore.Interface
{
    public interface IPDFPageViewControl
    {
        bool OpenPDF(String fileName);
        void Release();
        bool AddAnnotByTopLeft(AnnotInfo info, out String id);
        bool AddAnnot(AnnotInfo info, out String id);
        bool AddClientResJson(String clientResJson);
        bool EditAnnot(AnnotInfo info);
        void UpdateControlSize();
        void GoToPage(int page_index);
        void GoToPrePage();
        void GoToNextPage();
        int GetCurPageIndex();
        /// <summary>
        /// Two numbering schemes exist: the PDF page index and the book page index.
        /// GetBookPageIndex converts the first into the second.
        /// </summary>
        int GetCurBookPageIndex();
        int GetBookPageIndex(int pageIndex);
        String GetChapterId(int pageIndex);
        void ZoomOut();
        void ZoomIn();
        void ClearInk();
        /// <summary>
        /// The type list holds annotation type strings such as those in AnnoType, filtered together
        /// with a platform string.
        /// </summary>
        void HideAnnot(string platform, List<string> type);
        void ShowAnnot(string platform, List<string> type);
        String GetBookFolder();
        List<AnnotInfo> GetCurPageAnnotInfos();
        List<Catalog> GetBookCatalog();
        void Reload();
    }
}
