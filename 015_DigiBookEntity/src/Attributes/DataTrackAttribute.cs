using System;

using System.Runtime.CompilerServices;

namespace DigiBook.Entity.Attributes
{
    /// <summary>
    /// 采集数据类型标记
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DataTrackAttribute : Attribute
    {
        /// <summary>
        /// 提交服务器的跟踪类型
        /// </summary>
        public string ActionType { get; set; } = null;

        /// <summary>
        /// 提交本地DB跟踪类型
        /// </summary>
        public string LocalType { get; set; } = null;
    }
    /// <summary>
    /// 奖励标记
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class BadgeTrackAttribute : Attribute
    {
        /// <summary>
        /// 动作key
        /// </summary>
        public string ActionKey { get; set; } = null;

        /// <summary>
        /// 时长 秒
        /// </summary>
        public double ActionDuration { get; set; } = 0;
    }
}
