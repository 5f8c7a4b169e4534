namespace Rostrum.Entity {
    /// <summary>
    /// 大小结构结构。
    /// </summary>
    public struct DgSize {
        #region ====公共属性====
        /// <summary>
        /// 获取或设置宽度。
        /// </summary>
        public int Width;
        /// <summary>
        /// 获取或设置高度。
        /// </summary>
        public int Height;
        #endregion//====公共属性====
    }
}
