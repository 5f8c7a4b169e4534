using SQLiteSugar;

namespace Util.DB.Entity
{
    /// <summary>
    /// 游客
    /// </summary>
    [SugarMapping(TableName = "tourist")]
    public class Tourist
    {
        /// <summary>
        /// 游客ID
        /// </summary>
        [SugarMapping(ColumnName = "tourist_id")]
        public string TouristID { set; get; }
        /// <summary>
        /// 游客名字
        /// </summary>
        [SugarMapping(ColumnName = "tourist_Name")]
        public string TouristName { set; get; }
        /// <summary>
        /// 头像地址
        /// </summary>
        [SugarMapping(ColumnName = "tourist_Image")]
        public string TouristImage { set; get; }
        /// <summary>
        /// 游客令牌
        /// </summary>
        [SugarMapping(ColumnName = "tourist_Token")]
        public string TouristToken { set; get; }
        /// <summary>
        /// 游客已阅读的书籍数
        /// </summary>
        [SugarMapping(ColumnName = "tourist_ReadingCount")]
        public int TouristReadingCount { set; get; }
    }
}
