using System;
using System.IO;
using System.Windows;
using DigiBook.Bussiness;
using DigiBook.Entity;
using DigiBook.Entitys;
using DigiBook.SDK.Context;
using Newtonsoft.Json;
using NLog;
using Util.DB;
using Util.DB.Entity;

namespace DigiBook.Utils
{
    /// <summary>
    /// Book lists for the open calls of DigiSDKHandler and the shelf, and the reader window for the
    /// user's own (melnetor) books.
    /// </summary>
    public static class BookUtil
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(BookUtil).FullName);

        /// <summary>
        /// 当前打开的阅读器窗口
        /// </summary>
        public static BookReader.WPF.MainWindow mw;

        /// <summary>
        /// The user's own downloaded books (the local list of GetMyTextBookList), in the MyTextBookList shape.
        /// </summary>
        public static MyTextBookList GetMelnetorBookList(int type)
        {
            string json = DigiSDKContext.GetMyTextBookList((int)MyBookType.Local);
            return string.IsNullOrEmpty(json) ? new MyTextBookList() : JsonConvert.DeserializeObject<MyTextBookList>(json);
        }

        /// <summary>
        /// The book list of the given MyBookType (LK: the partner SDK's local textbooks).
        /// </summary>
        public static LantevanMyBookData GetLantevanBookList(int type)
        {
            string json = DigiSDKContext.GetMyTextBookList(type);
            return string.IsNullOrEmpty(json) ? new LantevanMyBookData { Data = new LantevanMyBookList() } : JsonConvert.DeserializeObject<LantevanMyBookData>(json);
        }

        /// <summary>
        /// Opens a downloaded own book in the reader window at the given page, or with no page (null)
        /// at the user's last page saved on close; null when the book or its PDF is not there.
        /// </summary>
        public static System.Windows.Window OpenMelnetorBook(string bookId, System.Windows.Window owner, OpenWay way, int? page)
        {
            string msg;
            if (!DBEngine.BookDao.Get(bookId, out Book book, out msg) || book == null)
            {
                logger.Error("Util.DB.DBEngine.BookDao.Get error " + msg);
                return null;
            }
            string bookfullName = DigiUtil.GetBookPDFullName(book.Uuid);
            if (!File.Exists(bookfullName))
            {
                logger.Error("pdf " + bookfullName + " does not exist");
                return null;
            }
            if (!DBEngine.UserBookDao.UpdateLastUpdateTime(DigiContext.CurrentUser.Uuid, book.Uuid, DigiUtil.ConvertDateTimeToInt(DateTime.Now), out msg))
            {
                logger.Error("Util.DB.DBEngine.UserBookDao.UpdateLastUpdateTime error " + msg);
            }

            var bi = new BookOpenInfo();
            bi.FullName = bookfullName;
            bi.BookId = book.Uuid;
            bi.BookName = book.BookName;
            bi.BookDisplayName = book.DisplayName;
            bi.BookGrade = book.Grade;
            bi.BookSection = book.Period;
            bi.BookSubject = book.Subject;
            bi.BookOpenWay = way;
            bi.BookUser = DigiContext.CurrentUser.UserName;
            bi.IsOnline = book.Status == "online";

            var ui = new BookReader.WPF.Entity.UserInfo();
            ui.UserName = DigiContext.CurrentUser.UserName;
            ui.Type = DigiContext.CurrentUser.UserType.ToString();
            ui.Token = DigiContext.CurrentUser.Token;
            ui.Id = DigiContext.CurrentUser.Uuid;
            ui.GradeClasses = DigiUtil.ToGradeClasses(DigiContext.CurrentUser.ClassUserAuths);

            mw = new BookReader.WPF.MainWindow();
            mw.Platform = "PC";
            mw.BookInfo = bi;
            mw.UserInfo = ui;
            mw.StartIndex = page ?? DBEngine.UserBookDao.GetLastPageIndex(DigiContext.CurrentUser.Uuid, book.Uuid, out msg);
            mw.dlgSetOwnerVisibility = DigiSDKContext.dlgSetOwnerVisibility;
            var opened = mw;
            opened.Closing += (s, e) =>
            {
                string m;
                DBEngine.UserBookDao.SetLastPageIndex(DigiContext.CurrentUser.Uuid, book.Uuid, opened.GetCurpagePhiIndex(), out m);
            };
            opened.Closed += (s, e) =>
            {
                if (mw == opened) mw = null;
            };
            if (DigiContext.CurrentUser.UserType == 100)
            {
                opened.HideToolBar = true;
            }
            opened.Owner = owner;
            opened.Show();
            return opened;
        }
    }
}
