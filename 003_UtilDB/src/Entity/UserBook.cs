/*
 * Maps one user_book row, the link between a user and a book, with its status text, last update
 * time and last page index; UserBookDao reads and writes these columns.
 */
using SQLiteSugar;

namespace Util.DB.Entity
{
    /// <summary>
    /// 用户与书籍的管理
    /// </summary>
    [SugarMapping(TableName = "user_book")]
    public class UserBook
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        [SugarMapping(ColumnName = "user_id")]
        public string UserId { set; get; }
        /// <summary>
        /// 书籍ID
        /// </summary>
        [SugarMapping(ColumnName = "book_id")]
        public string BookId { set; get; }
        /// <summary>
        /// 当前书籍对于该用户的状态
        /// </summary>
        [SugarMapping(ColumnName = "status")]
        public string Status { set; get; }
        /// <summary>
        /// 最后一次更新的时间
        /// </summary>
        [SugarMapping(ColumnName = "last_update_time")]
        public long LastUpdateTime { set; get; }

        /// <summary>
        /// Page reached by the user in this book; UserBookDao.GetLastPageIndex returns it, or 0
        /// when no row exists.
        /// </summary>
        [SugarMapping(ColumnName = "last_page_index")]
        public int LastPageIndex { set; get; }
    }
}
