namespace DigiBook.Entity.Book
{
    /// <summary>
    /// 当前教材的章节信息
    /// </summary>
    public class CurrentBookChapterInfo
    {
        /// <summary>
        /// 教材 BookId
        /// </summary>
        public string BookId { get; set; }

        /// <summary>
        /// These page fields are strings, while pageStart and pageEnd below are nullable ints.
        /// Parse them before comparing.
        /// </summary>
        public string phiStart { get; set; }

        public string phiEnd { get; set; }
        public string pageTotal { get; set; }
        /// <summary>
        /// "字段名 含义
        /// nodeId 章节 ID，多个章节使用"," 逗号分隔
        /// pageStart 页面起始位置
        /// pageEnd 页面结束位置
        /// "
        /// </summary>
        public string chapterId { get; set; }
        /// <summary>
        /// Null when the chapter has no page range.
        /// </summary>
        public int? pageStart { get; set; }
        public int? pageEnd { get; set; }

        public string chapterName { get; set; }
    }
}
