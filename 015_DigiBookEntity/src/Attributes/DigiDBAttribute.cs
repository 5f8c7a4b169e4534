using System;

namespace DigiBook.Entity.Attributes
{
    /// <summary>
    /// Digi数据服务属性
    /// </summary>
    [AttributeUsage(System.AttributeTargets.Property)]
    public class DigiDBAttribute : Attribute
    {
        /// <summary>
        /// 默认值
        /// </summary>
        public string DefaultValue { get; set; } = null;
    }
}
