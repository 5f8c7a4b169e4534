namespace DigiBook.Entity.Book
{
    /// <summary>
    /// 获取文件类型存储名称
    /// </summary>
    public class FileTypeModel
    {
        /// <summary>
        /// 新资源分类 ID
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 旧资源分类 ID
        /// </summary>
        public string id2 { get; set; }
        /// <summary>
        /// 显示名称
        /// </summary>
        public string name { get; set; }
    }
}
