/*
 * Maps a row of the data_track table through SQLiteSugar mapping attributes, and trackData holds
 * the tracked data as text.
 */
using SQLiteSugar;

namespace DigiBook.Entity.DataTrack
{
    /// <summary>
    /// The table name and each column name come from these SugarMapping attributes, so renaming a
    /// property leaves the stored column name as it is.
    /// </summary>
    [SugarMapping(TableName = "data_track")]
    public class TrackBase
    {
        /// <summary>
        /// 跟踪类型
        /// </summary>
        [SugarMapping(ColumnName = "track_type")]
        public string trackType { get; set; }
        /// <summary>
        /// 跟踪ID
        /// </summary>
        [SugarMapping(ColumnName = "track_id")]
        public string trackID { get; set; }
        /// <summary>
        /// 跟踪状态
        /// </summary>
        [SugarMapping(ColumnName = "track_status")]
        public string trackStatus { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        [SugarMapping(ColumnName = "user_id")]
        public string UserID { get; set; }
        /// <summary>
        /// 跟踪数据
        /// </summary>
        [SugarMapping(ColumnName = "track_data")]
        public string trackData { get; set; }
    }
}
