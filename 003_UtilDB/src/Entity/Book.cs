/*
 * Maps one row of the book table and also carries shelf state for data binding. Status,
 * IsRecommend and Percentage raise PropertyChanged from their setters, while every other property
 * changes silently. CanOpen decides from Status alone whether the book can be opened.
 */
using System.ComponentModel;
using SQLiteSugar;

namespace Util.DB.Entity
{
    /// <summary>
    /// 书籍。The mapped properties are the row of the shared "book" table; the others are
    /// shelf state that lives only in memory (download progress, store and placeholder flags).
    /// </summary>
    [SugarMapping(TableName = "book")]
    public class Book : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised only by the Status, IsRecommend and Percentage setters, so a binding on any other
        /// property is not refreshed when that property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Backing fields of the three notifying properties.
        /// </summary>
        private string status;
        private int percentage;
        private bool isRecommend;

        /// <summary>
        /// The primary lookup key: BookDao finds, updates and deletes rows by it, and
        /// chapter.book_id and user_book.book_id hold this value.
        /// </summary>
        [SugarMapping(ColumnName = "uuid")]
        public string Uuid { set; get; }
        [SugarMapping(ColumnName = "book_name")]
        public string BookName { set; get; }
        [SugarMapping(ColumnName = "display_name")]
        public string DisplayName { set; get; }
        [SugarMapping(ColumnName = "text_book_name")]
        public string TextBookName { set; get; }
        /// <summary>
        /// 书籍状态：downloading, paused, unzipping, finished, part_finished, updated, exceptional, removed, online ...
        /// </summary>
        [SugarMapping(ColumnName = "status")]
        public string Status { set { status = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Status))); } get { return status; } }
        /// <summary>
        /// 版本（人教、粤教 ...）
        /// </summary>
        [SugarMapping(ColumnName = "textbook_edition")]
        public string TextbookEdition { set; get; }
        [SugarMapping(ColumnName = "grade")]
        public string Grade { set; get; }
        [SugarMapping(ColumnName = "period")]
        public string Period { set; get; }
        [SugarMapping(ColumnName = "subject")]
        public string Subject { set; get; }
        [SugarMapping(ColumnName = "publisher")]
        public string Publisher { set; get; }
        [SugarMapping(ColumnName = "volume")]
        public string Volume { set; get; }
        [SugarMapping(ColumnName = "issue_version")]
        public string IssueVersion { set; get; }
        [SugarMapping(ColumnName = "cover")]
        public string Cover { set; get; }
        [SugarMapping(ColumnName = "pic")]
        public string Pic { set; get; }
        /// <summary>
        /// A long, so sizes beyond the int range fit; the same holds for pdf_file_size and
        /// online_pdf_size.
        /// </summary>
        [SugarMapping(ColumnName = "book_size")]
        public long BookSize { set; get; }
        [SugarMapping(ColumnName = "pack_ver")]
        public int PackVer { set; get; }
        [SugarMapping(ColumnName = "pdf_path")]
        public string PdfPath { set; get; }
        [SugarMapping(ColumnName = "pdf_file_size")]
        public long PdfFileSize { set; get; }
        [SugarMapping(ColumnName = "online_pdf")]
        public string OnlinePdf { set; get; }
        [SugarMapping(ColumnName = "online_pdf_size")]
        public long OnlinePdfSize { set; get; }
        [SugarMapping(ColumnName = "index_path")]
        public string IndexPath { set; get; }
        /// <summary>
        /// 章节信息（JSON）
        /// </summary>
        [SugarMapping(ColumnName = "chapter_info")]
        public string ChapterInfo { set; get; }
        /// <summary>
        /// The book's own timestamp column; the shelf order in BookDao.ListByUser uses user_book's
        /// last_update_time instead.
        /// </summary>
        [SugarMapping(ColumnName = "last_update_time")]
        public long LastUpdateTime { set; get; }
        [SugarMapping(ColumnName = "source_type")]
        public int SourceType { set; get; }

        /// <summary>
        /// Notifies on every assignment, including one that does not change the value.
        /// </summary>
        public bool IsRecommend { set { isRecommend = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsRecommend))); } get { return isRecommend; } }
        /// <summary>
        /// 书架上的空白占位
        /// </summary>
        public bool IsEmpty { set; get; }
        public bool IsBookStore { set; get; }
        public bool IsUnZipping { set; get; }
        public bool IsRemoved { set; get; }
        /// <summary>
        /// Also notifies on every set; the value is not range-checked here, so whatever is written
        /// is passed to bindings as is.
        /// </summary>
        public int Percentage { set { percentage = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Percentage))); } get { return percentage; } }
        /// <summary>
        /// Does not notify, unlike Percentage.
        /// </summary>
        public double DownloadSpeed { set; get; }
        public object obj { set; get; }

        /// <summary>
        /// Only a book whose files are on disk (finished, part_finished or updated) can be opened.
        /// </summary>
        public bool CanOpen(out string msg)
        {
            msg = "";
            // The comparison is exact and case-sensitive: "finished" opens, but "Finished", null,
            // "downloading" or "online" return false with the message below.
            if (Status == "finished" || Status == "part_finished" || Status == "updated")
            {
                return true;
            }
            // The message shown to the user, saying the textbook has not finished downloading and
            // cannot be opened yet.
            msg = "教材尚未下载完成，暂时无法打开";
            return false;
        }
    }
}
