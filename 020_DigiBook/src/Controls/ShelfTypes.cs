using System;
using System.Collections.Generic;
using System.Linq;
using DigiBook.Bussiness;
using Util.DB;
using Util.DB.Entity;
using Util.Http;

namespace DigiBook
{
    /// <summary>
    /// Book status tags as the shelf, the book cover and the local database write them.
    /// </summary>
    public static class BookType
    {
        public const string BookOnLine = "book";
        public const string BookDownloading = "downloading";
        public const string BookDownloadFinished = "finished";
        public const string BookFinishedPart = "part_finished";
        public const string BookDownloadNonLatest = "updated";
        public const string BookOffLine = "removed";
        public const string BookPaused = "paused";
        public const string BookException = "exceptional";
    }

    /// <summary>
    /// Throttle: Intercept() is true when it is called again within the given milliseconds of
    /// the last call that passed.
    /// </summary>
    public class Braker
    {
        private readonly int ms;
        private DateTime last = DateTime.MinValue;

        public Braker(int ms)
        {
            this.ms = ms;
        }

        public bool Intercept()
        {
            DateTime now = DateTime.Now;
            if ((now - last).TotalMilliseconds < ms)
                return true;
            last = now;
            return false;
        }
    }

    /// <summary>
    /// State of the MELNETOR book being updated from the shelf.
    /// </summary>
    public static class GlobalMELNETORBook
    {
        public static bool State { get; set; }
        public static int Percentage { get; set; }
    }

    /// <summary>
    /// The current user's record of a shelf book.
    /// </summary>
    public class macBook
    {
        /// <summary>
        /// Writes the time and the status of the current user's book.
        /// </summary>
        public bool UpdateLastUpdateTime(string bookId, long lastUpdateTime, string status)
        {
            string msg;
            string userId = DigiContext.CurrentUser?.Uuid;
            return DBEngine.UserBookDao.UpdateLastUpdateTime(userId, bookId, lastUpdateTime, out msg)
                && DBEngine.UserBookDao.UpdateStatus(userId, bookId, status, out msg);
        }
    }

    /// <summary>
    /// The book store list: the server's textbooks, filtered by the store options and cut into
    /// pages.
    /// </summary>
    public static class ucLocNetBookStore
    {
        public static List<Book> BookStore_GetByOptionWithPage(Dictionary<string, object> filters, int page, int pageSize, out int count, out string msg, bool online)
        {
            count = 0;
            List<Book> books;
            if (!HttpEngine.BookApi.GetTextbookRecommend(out books, out msg) || books == null)
                return null;
            return FilterAndPage(books, filters, page, pageSize, out count);
        }

        /// <summary>
        /// Keeps the books that match every filter (fuzzy: edition or publisher; period, subject,
        /// grade: equal) and returns page (from 1) of pageSize of them; count is the number matched.
        /// </summary>
        public static List<Book> FilterAndPage(IEnumerable<Book> books, Dictionary<string, object> filters, int page, int pageSize, out int count)
        {
            Func<string, string> f = k => filters != null && filters.ContainsKey(k) ? filters[k]?.ToString() : null;
            string fuzzy = f("fuzzy"), period = f("period"), subject = f("subject"), grade = f("grade");
            var list = books.Where(b => (fuzzy == null || b.TextbookEdition == fuzzy || (b.Publisher ?? "").Contains(fuzzy))
                && (period == null || b.Period == period)
                && (subject == null || b.Subject == subject)
                && (grade == null || b.Grade == grade)).ToList();
            count = list.Count;
            return list.Skip((Math.Max(page, 1) - 1) * pageSize).Take(pageSize).ToList();
        }
    }

    /// <summary>
    /// Grade filter of the book option form: a grade with its classes and their subjects.
    /// </summary>
    public class AssociationsItem
    {
        public string Grade { get; set; }
        public ClassesItem[] Classes { get; set; }
    }

    public class ClassesItem
    {
        public string ClassName { get; set; }
        public string[] Subjects { get; set; }
    }

    /// <summary>
    /// Filter data of the book option form: grade associations and publishers.
    /// </summary>
    public class FiltrateData
    {
        public AssociationsItem[] Associations { get; set; }
        public List<string> Presses { get; set; }
    }
}

namespace DigiBook.Entity
{
    /// <summary>
    /// A book of the store list, with its status on the current user's shelf.
    /// </summary>
    public class BookStoreItem : Util.DB.Entity.Book
    {
        public BookStoreItem()
        {
        }

        public BookStoreItem(Util.DB.Entity.Book book)
        {
            foreach (var p in typeof(Util.DB.Entity.Book).GetProperties().Where(p => p.CanRead && p.CanWrite))
                p.SetValue(this, p.GetValue(book));
            RefreshStatus();
        }

        /// <summary>
        /// Takes the status of the book in the local store, or "none" when it is not there.
        /// </summary>
        public void RefreshStatus()
        {
            Util.DB.Entity.Book local;
            string msg;
            Status = DBEngine.BookDao.Get(Uuid, out local, out msg) && local != null ? local.Status : "none";
        }

        // BookQueue's download of the book's chapters: bytes received per chapter, Percentage of BookSize.
        private readonly Dictionary<string, long> received = new Dictionary<string, long>();

        public bool IsPaused { get; set; }

        /// <summary>
        /// "", "part", "update" or "error"
        /// </summary>
        public string UpdatePartStatus { get; set; }

        public void UpdateDownload(string chapterId, long bytesReceived)
        {
            lock (received) received[chapterId] = bytesReceived;
            Status = DLStatus.downloading.ToString();
            UpdateDownload(chapterId);
        }

        /// <summary>
        /// Percentage from the bytes received so far (the chapter is done when called alone).
        /// </summary>
        public void UpdateDownload(string chapterId)
        {
            lock (received) if (BookSize > 0) Percentage = Math.Min(100, (int)(received.Values.Sum() * 100 / BookSize));
        }

        public void PauseDownload()
        {
            IsPaused = true;
            Status = DLStatus.paused.ToString();
        }

        public void StopDownload()
        {
            IsPaused = false;
            RefreshStatus();
        }

        public void StopDownloadException()
        {
            Status = "error";
        }

        public bool IsError()
        {
            return Status == "error";
        }
    }
}
