namespace BookCore.Entity
{
    /// <summary>
    /// A three-way outcome, so callers can tell "did nothing" apart from "not handled".
    /// </summary>
    public enum FuncResule
    {
        /// <summary>
        /// 完成
        /// </summary>
        HANDLED,
        /// <summary>
        /// 什么也没做到
        /// </summary>
        HANDLED_NONE,
        /// <summary>
        /// 没有处理
        /// </summary>
        UNHANDLED,
    }
}
