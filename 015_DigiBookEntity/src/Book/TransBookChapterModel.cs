namespace DigiBook.Entity.Book
{
    /// <summary>
    /// 跳转使用图书章节详细
    /// </summary>
    public class TransBookChapterModel
    {
        /// <summary>
        /// 教材Id
        /// </summary>
        public string bookId { get; set; }
        /// <summary>
        /// 章Id
        /// </summary>
        public string chapterId { get; set; }
        /// <summary>
        /// 章名称
        /// </summary>
        public string label { get; set; }
    }
}
