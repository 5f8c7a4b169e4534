using Util.DB.Entity;

namespace DigiBook.Entity
{
    /// <summary>
    /// Book.ChapterInfo 的 JSON：书的章节列表
    /// </summary>
    public class ChapterJsonEntity
    {
        public Chapter[] Chapters { get; set; }
    }
}
