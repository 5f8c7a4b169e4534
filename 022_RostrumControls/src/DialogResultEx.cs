namespace Rostrum.Controls
{
    /// <summary>
    /// 弹窗 几个参数按钮点击返回时
    /// </summary>
    public enum DialogResultEx
    {
        /// <summary>
        /// Button choice returned from a popup; Skip adds a third outcome.
        /// </summary>
        Yes, No, Skip
    }
}
