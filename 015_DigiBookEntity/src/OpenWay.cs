namespace DigiBook.Entity
{
    /// <summary>
    /// Members have no explicit values, so reordering or inserting changes their stored numbers.
    /// </summary>
    public enum OpenWay
    {
        上课,
        首页,
        任务中心,
        书架,
        备课中心,
        资源中心,
        预览窗口,
        // the names the SDK, its shelf and the student program open books with
        None, Shelf, Book, OnLine, BookStore, Shucheng, FullFunc, TaskBar, Webview,
    }
}
