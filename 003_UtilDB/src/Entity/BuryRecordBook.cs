/*
 * Maps one bury_record_book row: user and book ids, a status string, a last update time and the
 * last page index. The page index is kept in a private field that starts at 0, so a new object
 * reads 0.
 */
using SQLiteSugar;

namespace Util.DB.Entity
{
    /// <summary>
    /// 数据收集跟踪 记录当前的数据收集信息
    /// </summary>
    [SugarMapping(TableName = "bury_record_book")]
    public class BuryRecordBook
    {
        private int _lastindex = 0;


        [SugarMapping(ColumnName = "user_id")]
        public string UserId { set; get; }
        [SugarMapping(ColumnName = "book_id")]
        public string BookId { set; get; }
        [SugarMapping(ColumnName = "status")]
        public string Status { set; get; }
        [SugarMapping(ColumnName = "last_update_time")]
        public long LastUpdateTime { set; get; }
        [SugarMapping(ColumnName = "last_page_index")]
        public int LastPageIndex { 
        
            get {
                return _lastindex;
            }
            set {

                _lastindex = value;
            }
        }
    }

}
