namespace DigiBook.Models
{
    /// <summary>
    /// 请求类型抽象基类。
    /// </summary>
    public abstract class RequestBase
    {
        /// <summary>
        /// 获取request的相对URL地址。
        /// </summary>
        internal abstract string Url { get; }
    }
}
