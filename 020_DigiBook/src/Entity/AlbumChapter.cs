using System.ComponentModel;

namespace DigiBook.Entity
{
    /// <summary>
    /// 相册包的节：a row of AlbumChapterDB, also the items of the album-chapter reply.
    /// </summary>
    public class AlbumChapter
    {
        public string Id { get; set; }
        public string ParentId { get; set; }
        public string ChapterType { get; set; }
        public string BookId { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
        public string IsDeleted { get; set; }
        public int StartPage { get; set; }
        public int EndPage { get; set; }
        public int ChapterNo { get; set; }
        public bool Downloaded { get; set; }
        public bool Selected { get; set; }
        public bool Exceptioned { get; set; }
    }

    /// <summary>
    /// Reply of HttpReq.FetchAlbumChapter.
    /// </summary>
    public class AlbumChapterResp
    {
        public int Code { get; set; }
        public AlbumChapterBody Body { get; set; }

        public class AlbumChapterBody
        {
            public AlbumChapter[] AlbumChapters { get; set; }
        }
    }

    /// <summary>
    /// 页面上的资源标注：a row of JSResDataDB.
    /// </summary>
    public class JSResData
    {
        public string TypeId { get; set; }
        public string BookId { get; set; }
        public int Type { get; set; }
        public int Page { get; set; }
        public string X { get; set; }
        public string Y { get; set; }
        public string Notation { get; set; }
        public string Url { get; set; }
        public string OriginUrl { get; set; }
        public bool Move { get; set; }
        public int Count { get; set; }
    }

    /// <summary>
    /// A chapter of a store book queued in BookQueue; pausing it (IsPaused) stops the whole book.
    /// </summary>
    public class BookStoreItemChapterInfo : INotifyPropertyChanged
    {
        private bool isPaused;

        /// <summary>
        /// Only IsPaused notifies. Changes to the other properties raise no PropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public string ChapterDownloadUrl { get; set; }
        public string BookId { get; set; }
        public string BookVersion { get; set; }
        public string Uuid { get; set; }
        public bool IsFinished { get; set; }
        public bool IsIndex { get; set; }
        public long BytesReceived { get; set; }
        public long ChapterSize { get; set; }

        public bool IsPaused
        {
            get { return isPaused; }
            set
            {
                // An unchanged value raises nothing, so listeners see only real pause or resume
                // changes.
                if (isPaused == value) return;
                isPaused = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsPaused)));
            }
        }
    }
}
