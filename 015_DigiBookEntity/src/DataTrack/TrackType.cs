namespace DigiBook.Entity.DataTrack
{
    /// <summary>
    /// 跟踪数据类型枚举
    /// </summary>
    public enum TrackType
    {
        /// <summary>
        /// 书籍下载1
        /// </summary>
        BookDownload,
        /// <summary>
        /// 电子书在线时间
        /// </summary>
        OnlineTime,
        /// <summary>
        /// 打开教材
        /// </summary>
        BookOpen,
        /// <summary>
        /// 打开资源
        /// </summary>
        ResourceOpen,
        /// <summary>
        /// 专注力
        /// </summary>
        Focusing,
        /// <summary>
        /// 专注力插入白板
        /// </summary>
        FoucInsertBlackboard,
        /// <summary>
        /// 白板导出
        /// </summary>
        BlackBoardExpor,
        /// <summary>
        /// 打开白板
        /// </summary>
        OpenBlackboard,
        /// <summary>
        /// Values are implicit, counting up from BookDownload at 0, so TechTool is 8. Inserting or
        /// reordering members above it renumbers the later ones.
        /// </summary>
        TechTool,
        /// <summary>
        /// OpenApp is 9. Add new kinds after it so existing numbers stay the same.
        /// </summary>
        OpenApp,
    }
}
