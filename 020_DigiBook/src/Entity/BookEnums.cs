namespace DigiBook.Entity
{
    /// <summary>
    /// 我的课本列表的来源（DigiSDKContext.GetMyTextBookList 的 type）
    /// </summary>
    public enum MyBookType
    {
        All,
        Lantevan,
        LK,
        Local
    }

    /// <summary>
    /// 书和章节的下载状态，名字即库里保存的状态文本
    /// </summary>
    public enum DLStatus
    {
        finished,
        selected,
        downloading,
        paused
    }

    /// <summary>
    /// 下载方式：Downloading1 下载，Downloading2 更新后重新下载，All 全部章节，Part 部分章节
    /// </summary>
    public enum DowlaodStatus
    {
        Downloading1,
        Downloading2,
        All,
        Part
    }

    public static class DowlaodStatusExtensions
    {
        /// <summary>
        /// 对应的状态文本：两种下载中都是 "downloading"
        /// </summary>
        public static string ToTagString(this DowlaodStatus status)
        {
            switch (status)
            {
                case DowlaodStatus.Downloading1:
                case DowlaodStatus.Downloading2:
                    return DLStatus.downloading.ToString();
                default:
                    return status.ToString().ToLower();
            }
        }
    }

    /// <summary>
    /// BookCoverClick 消息的参数
    /// </summary>
    public class BookOpenAgrs
    {
        /// <summary>
        /// "book"、"removed" 或 "exceptional"
        /// </summary>
        public string Tag { get; set; }

        public OpenWay BookOpenWay { get; set; }
    }
}
