using SQLiteSugar;

namespace Util.DB.Entity
{
    /// <summary>
    /// 系统参数配置
    /// </summary>
    [SugarMapping(TableName = "app_settings")]
    public class AppSettings
    {
        /// <summary>
        /// 版本号
        /// </summary>
        [SugarMapping(ColumnName = "DbVersion")]
        public string DbVersion { set; get; }
        /// <summary>
        /// 跟踪活跃时间
        /// </summary>
        [SugarMapping(ColumnName = "last_update_time")]
        public long LastUpdateTime { set; get; }
    }

}
