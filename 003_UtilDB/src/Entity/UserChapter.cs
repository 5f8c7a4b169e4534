using SQLiteSugar;

namespace Util.DB.Entity
{
    /// <summary>
    /// 用户章节的关系
    /// </summary>
    [SugarMapping(TableName = "user_chapter")]
    public class UserChapter
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        [SugarMapping(ColumnName = "user_id")]
        public string UserId { set; get; }
        /// <summary>
        /// 章节ID
        /// </summary>
        [SugarMapping(ColumnName = "chapter_id")]
        public string ChapterId { set; get; }
        /// <summary>
        /// 当前章节的更新状态：UserChapterStatus
        /// </summary>
        [SugarMapping(ColumnName = "status")]
        public string Status { set; get; }
        /// <summary>
        /// 最后一次更新的时间
        /// </summary>
        [SugarMapping(ColumnName = "last_update_time")]
        public long LastUpdateTime { set; get; }

      
    }
}
