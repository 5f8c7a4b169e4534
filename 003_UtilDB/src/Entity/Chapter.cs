/*
 * Maps one row of the chapter table. ChapterDao reads and writes a whole row by Uuid, or sets
 * single columns by ChapterId. Unlike Book, it raises no change notifications.
 */
using SQLiteSugar;

namespace Util.DB.Entity
{
    /// <summary>
    /// 章节。Uuid identifies the row; ChapterId is the id user_chapter refers to; BookId the book.
    /// </summary>
    [SugarMapping(TableName = "chapter")]
    public class Chapter
    {
        /// <summary>
        /// The key ChapterDao.Inserts uses to skip existing rows, also used by Update(Chapter) and
        /// DeleteByIds.
        /// </summary>
        [SugarMapping(ColumnName = "uuid")]
        public string Uuid { set; get; }
        [SugarMapping(ColumnName = "server_id")]
        public string ServerId { set; get; }
        /// <summary>
        /// ChapterDao.Update(chapterId, isDownloaded) and UpdateStatus match on this column, not on
        /// Uuid.
        /// </summary>
        [SugarMapping(ColumnName = "chapter_id")]
        public string ChapterId { set; get; }
        /// <summary>
        /// Holds the owning Book.Uuid; ListByBook, ListByBooks and DeleteByBook filter on it.
        /// </summary>
        [SugarMapping(ColumnName = "book_id")]
        public string BookId { set; get; }
        [SugarMapping(ColumnName = "name")]
        public string Name { set; get; }
        [SugarMapping(ColumnName = "text")]
        public string Text { set; get; }
        [SugarMapping(ColumnName = "code")]
        public string Code { set; get; }
        [SugarMapping(ColumnName = "position")]
        public int Position { set; get; }
        [SugarMapping(ColumnName = "resource_id")]
        public string ResourceId { set; get; }
        [SugarMapping(ColumnName = "has_permission")]
        public bool HasPermission { set; get; }
        /// <summary>
        /// Written on its own by ChapterDao.Update(chapterId, isDownloaded) as a Boolean parameter.
        /// </summary>
        [SugarMapping(ColumnName = "is_downloaded")]
        public bool IsDownloaded { set; get; }
        /// <summary>
        /// 章节状态：selected, downloading, unzipping, finished ...
        /// </summary>
        [SugarMapping(ColumnName = "status")]
        public string Status { set; get; }
        /// <summary>
        /// A long, like the book sizes, so values beyond the int range fit.
        /// </summary>
        [SugarMapping(ColumnName = "size")]
        public long Size { set; get; }
        [SugarMapping(ColumnName = "pdf_path")]
        public string PdfPath { set; get; }
        [SugarMapping(ColumnName = "url")]
        public string Url { set; get; }
        /// <summary>
        /// UpdateTime and LastUpdateTime are separate columns, and ChapterDao sets neither on its
        /// own; they change only when the whole row is written.
        /// </summary>
        [SugarMapping(ColumnName = "update_time")]
        public long UpdateTime { set; get; }
        [SugarMapping(ColumnName = "b")]
        public string B { set; get; }
        [SugarMapping(ColumnName = "v")]
        public string V { set; get; }
        [SugarMapping(ColumnName = "c")]
        public string C { set; get; }
        [SugarMapping(ColumnName = "is_no_dir")]
        public bool IsNoDir { set; get; }
        [SugarMapping(ColumnName = "depth")]
        public int Depth { set; get; }
        [SugarMapping(ColumnName = "parent_id")]
        public string ParentId { set; get; }
        [SugarMapping(ColumnName = "is_dir")]
        public bool IsDir { set; get; }
        [SugarMapping(ColumnName = "is_ele_d")]
        public bool IsEleD { set; get; }
        [SugarMapping(ColumnName = "ele_count")]
        public int EleCount { set; get; }
        [SugarMapping(ColumnName = "is_other")]
        public bool IsOther { set; get; }
        [SugarMapping(ColumnName = "other_count")]
        public int OtherCount { set; get; }
        [SugarMapping(ColumnName = "is_interaction")]
        public bool IsInteraction { set; get; }
        [SugarMapping(ColumnName = "chapter_type")]
        public string ChapterType { set; get; }
        [SugarMapping(ColumnName = "last_update_time")]
        public long LastUpdateTime { set; get; }
        /// <summary>
        /// PageNum and BegPageNum are plain ints stored as given; no range is checked here.
        /// </summary>
        [SugarMapping(ColumnName = "page_num")]
        public int PageNum { set; get; }
        [SugarMapping(ColumnName = "beg_page_num")]
        public int BegPageNum { set; get; }
        [SugarMapping(ColumnName = "is_sync_data_bs")]
        public bool IsSyncDataBS { set; get; }
        /// <summary>
        /// Kept as one text column; no parsing of its contents is done here.
        /// </summary>
        [SugarMapping(ColumnName = "sync_data_bs_url_list")]
        public string SyncDataBSUrlList { set; get; }
        [SugarMapping(ColumnName = "res_pack_size")]
        public long ResPackSize { set; get; }
        [SugarMapping(ColumnName = "res_pack_path_str")]
        public string ResPackPathStr { set; get; }
    }
}
