// Stand-in for the partner SDK's data models (JXP.Models, lantevan.sdk.models): the fields 023 and 020 read and
// write. Shapes come from those callers; the textbook list is kept as JSON in the SDK's local store.
using System.Collections.Generic;

namespace JXP.Models
{
    /// <summary>One chapter of a partner textbook (a node of its catalogue tree).</summary>
    public class ChaptersModel
    {
        public string ID { get; set; }
        public string PId { get; set; }
        public string Name { get; set; }
        public string TbId { get; set; }
        public string SortI { get; set; }
        /// <summary>"1" when the chapter can be downloaded first.</summary>
        public string IsDownloadReady { get; set; }
        /// <summary>"1" for a core chapter.</summary>
        public string IsCore { get; set; }
        public bool? IsChecked { get; set; }
        public long TotalSize { get; set; }
        public string IsMustLoad { get; set; }
        public bool IsDownloaded { get; set; }
        // Catalogue fields under the names the other shelf files read (Id/Title/Code/Position...).
        public string Id { get; set; }
        public string Code { get; set; }
        public int Position { get; set; }
        public string Title { get; set; }
        public string ResourceId { get; set; }
        public bool HasPermission { get; set; }
        public string Url { get; set; }
        public long? updateTime { get; set; }
        public string B { get; set; }
        public string V { get; set; }
        public string C { get; set; }
        public List<ChaptersModel> Chapters { get; set; } = new List<ChaptersModel>();
    }

    public class ChaptersModelList : List<ChaptersModel>
    {
        public ChaptersModelList() { }
        public ChaptersModelList(IEnumerable<ChaptersModel> items) : base(items) { }

        /// <summary>The chapter resources of a book structure come from the partner catalogue, which the stand-in has not.</summary>
        public BookChapterInfoExtend GetChapterResources(string structure)
        {
            return new BookChapterInfoExtend();
        }
    }

    public class BookChapterInfoExtend { }

    /// <summary>A textbook of the user's local shelf (one entry of the store's jiaocaiList.txt).</summary>
    public class TextbookModel
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }

    public class TransferTextbookModel : TextbookModel
    {
        public string TextBookId { get { return ID; } set { ID = value; } }
        public string UserID { get; set; }
        public long BookSize { get; set; }
        public bool IsShowContinue { get; set; }
        public string TbVersion { get; set; }
        public string ResVersion { get; set; }
        public string Version { get; set; }
        public string TermVersionKey { get; set; }
        public bool IsNdv1 { get; set; }
        public string Speed { get; set; }
        public int TransProgress { get; set; }
        public int IsDownloadResource { get; set; }
        public int TransType { get; set; }
        /// <summary>Download state; 0 = not finished.</summary>
        public int Status { get; set; }
        public string CoverUrl { get; set; }
        public string Rkxd_name { get; set; }
        public string NJ_name { get; set; }
        public string Fascicule_name { get; set; }
        public string Xk_name { get; set; }
        public string Press { get; set; }
        public string WaveFilePath { get; set; }
        public string BookType { get; set; }
        /// <summary>Last time the book was opened (ticks); 0 = never.</summary>
        public long LastOpenTime { get; set; }
    }

    public class TransferTextbookModelList : List<TransferTextbookModel>
    {
        public TransferTextbookModelList() { }
        public TransferTextbookModelList(IEnumerable<TransferTextbookModel> items) : base(items) { }
    }

    public class TextbookExtend : TransferTextbookModel { }

    public class MetaMyBookInfo
    {
        public string BookId { get; set; }
        public bool IsNdv1 { get; set; }
        public string WaveFilePath { get; set; }
        public string SourceNo { get; set; }
        public string TermId { get; set; }
        public string BookVer { get; set; }
        public string BookType { get; set; }
    }

    public class ChaptersResultModel
    {
        public string Result { get; set; }
        public ChaptersModelList Chapterlist { get; set; }
    }

    /// <summary>A chapter already transferred (downloaded) for a textbook.</summary>
    public class TransferChapterModel
    {
        public string ChapterId { get; set; }
        public string ResMd5 { get; set; }
        public string FromTbChapterId { get; set; }
    }

    public class TransferChapterModelList : List<TransferChapterModel> { }

    public class MetaItem { }

    public class MetaList : List<MetaItem> { }
}
