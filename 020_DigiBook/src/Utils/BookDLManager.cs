/*
 * Manages book downloads from two sources and reports their progress and status through one event.
 * Pause and resume send 32-character book ids to BookDownloadEngine tasks, which are kept in a
 * locked list with one task per book. Other ids go to the SDKContext download SDK, whose callbacks
 * are registered when the single instance is built. InnerDLMelnetorBooks builds a task from the
 * book PDF plus each chapter resource pack, stores "downloading" and starts it. Completion events
 * mark chapters finished, unpack zips on background tasks, store the final book status and remove
 * the task. Every status change is written through the DBEngine DAOs and then passed to each
 * DownloadStatusChange handler as a book id and a DLStatusArgs.
 */
using DigiBook.Entity;
using JXP.Models;
using JXP.LantevanDtp.Paramter;
using MyMessageHub;
using NLog;
using lantevan.sdk.sdkContext;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Util.Download;
using DigiBook.Bussiness;
using Util.Download.Entity;
using Util.DB.Entity;
using Util.DB;
using Util.DB.Dao;
using Newtonsoft.Json;
using DigiBook.LANTEVAN.Utils;
using Chapter = Util.DB.Entity.Chapter;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DigiBook.Tests")]

namespace DigiBook.Utils
{
    /// <summary>
    /// Shared through SingleTon; all access to the list of engine tasks below goes through a lock
    /// on the list itself.
    /// </summary>
    class BookDLManager
    {
        private readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Holds at most one task per book Uuid, since AddToBookResDownloadList rejects duplicates.
        /// Each task's BookObjects[0] carries the Book as UserData, and every lookup here casts it
        /// to read the Uuid.
        /// </summary>
        private List<BookObjectDownloadUpload> bookResDownloadList = new List<BookObjectDownloadUpload>();
        private System.Threading.Timer m_UploadTrackedDataTimer;

        /// <summary>
        /// 构造
        /// </summary>
        public BookDLManager()
        {
            // SDK progress arrives through LantevanBookResDownload_DownloadProgressChanged, and
            // SDK removals through LantevanRemoveDownloadFail, which marks the book exceptional.
            SDKContext.Instance.SetNotificationDownloadProgressCallBack(LantevanBookResDownload_DownloadProgressChanged);
            // The retry callback is a lambda that returns false on every call.
            SDKContext.Instance.SetQuestionRetryDownloadFailCallBack(() => { return false; });
            SDKContext.Instance.SetRemoveTBFromMyTextBookCallBack(LantevanRemoveDownloadFail);
        }

        #region lIE

        /// <summary>
        /// 下载状态通知
        /// </summary>
        public event DownloadStatusChange DownloadStatusChange;

        private static BookDLManager instance;

        /// <summary>
        /// Built lazily on first read, and that first read also registers the SDK callbacks in the
        /// constructor.
        /// </summary>
        public static BookDLManager SingleTon
        {
            get
            {
                if (instance == null)
                {
                    instance = new BookDLManager();
                }
                return instance;
            }
        }

        #endregion

        /// <summary>
        /// Builds one engine task for a book: the PDF object first, then one object per chapter
        /// that has a resource pack. For example, a book with three chapters, one with ResPackSize
        /// 0, gives a task of three objects. If a task for this Uuid is already listed, it returns
        /// without touching the status or starting anything.
        /// </summary>
        internal void InnerDLMelnetorBooks(Util.DB.Entity.Book book, Chapter[] chapters)
        {
            List<BookObject> bookobjectlist = new List<BookObject>();
            string msg = null;
            string bucketName;
            string pdfFile;
            // The check ignores case, so a PdfPath ending in ".ZIP" is also fetched to the zip
            // path; both branches use the same bucket.
            if (book.PdfPath.ToLower().EndsWith(".zip"))
            {
                bucketName = DigiContants.CDNVirtualBucketName;
                pdfFile = DigiUtil.GetBookPDFZipFullName(book.Uuid);
            }
            else
            {
                bucketName = DigiContants.CDNVirtualBucketName;
                pdfFile = DigiUtil.GetBookPDFullName(book.Uuid);
            }
            // The target directory must exist before the engine writes the file.
            DigiUtil.CreateDirByFileFullName(pdfFile);
            var bookobject = new BookObject();
            bookobject.UserData = book;
            bookobject.Size = book.PdfFileSize;
            // A PDF already on disk is counted as fully transferred, so it adds its whole size to
            // the task's progress from the start.
            if (File.Exists(pdfFile))
            {
                bookobject.TransferredSize = book.PdfFileSize;
            }
            bookobject.ObsInfo = new ObsInfo();
            bookobject.ObsInfo.BucketName = bucketName;
            bookobject.ObsInfo.ObjectKey = book.PdfPath;
            bookobject.ObsInfo.DownloadUploadFile = pdfFile;
            bookobjectlist.Add(bookobject);

            foreach (var chapter in chapters)
            {
                // A chapter with no pack has nothing to fetch, so it is marked finished in both
                // the chapter and the user-chapter tables and left out of the task.
                if (chapter.ResPackSize == 0)
                {
                    DBEngine.ChapterDao.UpdateStatus(chapter.ChapterId, "finished", ref msg);
                    DBEngine.UserChapterDao.UpdateStatus(DigiContext.CurrentUser.Uuid, chapter.ChapterId, "finished", out msg);
                    continue;
                }
                bookobject = new BookObject();
                bookobject.UserData = chapter;
                bookobject.Size = chapter.ResPackSize;
                if (chapter.IsDownloaded)
                {
                    bookobject.TransferredSize = chapter.ResPackSize;
                }
                bookobject.ObsInfo = new ObsInfo();
                bookobject.ObsInfo.BucketName = DigiContants.CDNVirtualBucketName;
                bookobject.ObsInfo.ObjectKey = chapter.ResPackPathStr;
                // An empty key is only logged; the chapter object is still added to the task.
                if (string.IsNullOrEmpty(chapter.ResPackPathStr))
                {
                    logger.Error(chapter.BookId + "--" + chapter.ChapterId + " chapter ResPackPathStr is empty");
                }
                bookobject.ObsInfo.DownloadUploadFile = DigiUtil.GetProductChapterResFullName(book.Uuid, chapter.ChapterId);
                DigiUtil.CreateDirByFileFullName(bookobject.ObsInfo.DownloadUploadFile);
                bookobjectlist.Add(bookobject);
            }

            // The book object must stay first in the list, because every lookup by Uuid reads
            // BookObjects[0].
            BookObjectDownloadUpload bookObjDlUl = BookDownloadEngine.CreateBookObjectDownload("book_download", bookobjectlist);

            bool ret = AddToBookResDownloadList(bookObjDlUl);
            if (ret == false)
            {
                return;
            }
            
            // Handlers are attached before Start so that no event from the running task is missed.
            DBEngine.BookDao.UpdateStatus(book.Uuid, "downloading", out msg);
            bookObjDlUl.DownloadUploadCompleted += BookResDownload_DownloadCompleted;
            bookObjDlUl.DownloadUploadProgressChanged += BookResDownload_DownloadProgressChanged;
            bookObjDlUl.Start();

        }

        /// <summary>
        /// Stores "downloading" and then hands the book to the SDK. Any exception, including one
        /// from the logging lines, resets the book through LantevanRemoveDownloadFail. When the
        /// message contains "接口功能未授权", it also calls SdkHandler.login and logs if that returns -1.
        /// </summary>
        internal void InnerDLLantevanBooks(string bookId, int downType, ChaptersModelList chaptersModels)
        {
            try
            {

                logger.Info($"下载人教书：SDKContext.Instance.AddNewDownloadTask( {bookId} , {downType} , {JsonConvert.SerializeObject(chaptersModels)},true ) ");
                logger.Info($"人教登录状态：{CommonParamter.Instance.IsLogin} {CommonParamter.Instance.LoginStatus}");
                string msg;
                DBEngine.BookDao.UpdateStatus(bookId, "downloading", out msg);
                SDKContext.Instance.AddNewDownloadTask(bookId, downType, chaptersModels,true);

            }
            catch (Exception ex)
            {
                LantevanRemoveDownloadFail(bookId);
                logger.Info($"人教登录状态CommonParamter.Instance.IsLogin：{CommonParamter.Instance.IsLogin} {CommonParamter.Instance.LoginStatus}");
                logger.Error(ex);
                if (ex.Message.Contains("接口功能未授权"))
                {
                    if (SdkHandler.login() == -1)
                    {
                        logger.Error("人教登陆不成功");
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for a null or empty id. Status "paused" pauses, and any other value starts
        /// or resumes. Ids of exactly 32 characters go to the engine list and all others to the
        /// SDK. For example, a 32-character id with status "downloading" ends in
        /// ResumeMelnetorResDownload.
        /// </summary>
        internal bool InnerStartPauseDownloadBooks(string bookId, String status)
        {
            if (string.IsNullOrEmpty(bookId))
            {
                return false;
            }
            if (status == "paused")
            {
                //暂停
                if (bookId.Length != 32)
                {
                    // Only the log lines are guarded here; an exception from PauseDownloadTB still
                    // reaches the caller.
                    try
                    {
                        logger.Info("暂停下载人教书：SDKContext.Instance.PauseDownloadTB（" + bookId);
                        logger.Info($"人教登录状态：{CommonParamter.Instance.IsLogin} {CommonParamter.Instance.LoginStatus}");
                    }
                    catch (Exception)
                    {
                    }
                    bool res = SDKContext.Instance.PauseDownloadTB(bookId);
                    logger.Info($"暂停下载人教书：SDKContext.Instance.PauseDownloadTB（{bookId}）结果：{res}");
                    return res;
                }
                else
                {
                    return PauseMelnetorResDwonload(bookId);
                }
            }
            else
            {
                //开始
                if (bookId.Length != 32)
                {
                    var resStart = SDKContext.Instance.StartDownloadTB(bookId);
                    return resStart;
                }
                else
                {
                    return ResumeMelnetorResDownload(bookId);
                }
            }
        }

        /// <summary>
        /// Stops every running task for the book but leaves it in the list, so
        /// ResumeMelnetorResDownload can start it again. Returns true even when no task matched,
        /// and false only when an exception was caught and logged.
        /// </summary>
        private bool PauseMelnetorResDwonload(string bookId)
        {
            lock (bookResDownloadList)
            {
                try
                {
                    List<BookObjectDownloadUpload> blist = (from o in bookResDownloadList
                                                            where (o.BookObjects[0].UserData as Util.DB.Entity.Book).Uuid == bookId
                                                            select o).ToList();
                    foreach (BookObjectDownloadUpload bookObjDlUl in blist)
                    {
                        if (bookObjDlUl.IsRunning)
                        {
                            bookObjDlUl.Stop();
                        }
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Restarts any stopped task for the book. If no task is listed, it rebuilds one from the
        /// database instead: the book row plus those of its chapters that have a user-chapter row.
        /// A failed DAO call skips the rebuild and still returns true. If ListByBookID returns no
        /// rows, books2[0] throws and the catch returns false.
        /// </summary>
        private bool ResumeMelnetorResDownload(string bookId)
        {
            lock (bookResDownloadList)
            {
                try
                {
                    List<BookObjectDownloadUpload> blist = (from o in bookResDownloadList
                                                            where (o.BookObjects[0].UserData as Util.DB.Entity.Book).Uuid == bookId
                                                            select o).ToList();
                    foreach (BookObjectDownloadUpload bookObjDlUl in blist)
                    {
                        if (!bookObjDlUl.IsRunning)
                        {
                            bookObjDlUl.Start();
                        }
                    }
                    if (blist.Count == 0)
                    {
                        string msg;
                        List<Util.DB.Entity.Book> books2 = null;
                        List<Chapter> chapters2 = null;

                        List<UserChapter> userchapters = null;

                        bool ret = DBEngine.UserChapterDao.ListByBook(DigiContext.CurrentUser.Uuid, out userchapters, out msg);
                        if (ret)
                        {
                            ret = DBEngine.BookDao.ListByBookID(new List<string> { bookId }, out books2, out msg);
                            if (ret)
                            {
                                ret = DBEngine.ChapterDao.ListByBook(bookId, out chapters2, out msg);
                                if (ret)
                                {
                                    // Keeps only chapters that have a user-chapter row;
                                    // userchapters is listed by the current user, not by this
                                    // book.
                                    chapters2 = chapters2.Where(c1 => userchapters.Any(c2 => c2.ChapterId == c1.ChapterId)).ToList();
                                    // This runs while the list's lock is held; C# locks are
                                    // re-entrant, so AddToBookResDownloadList can take the same
                                    // lock again on this thread.
                                    InnerDLMelnetorBooks(books2[0], chapters2.ToArray());
                                }
                            }
                        }
                    }


                    return true;
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Rejects a task whose book Uuid is already listed and returns false; otherwise appends it
        /// and returns true. The check and the add happen under one lock, so two callers cannot
        /// both add the same book.
        /// </summary>
        private bool AddToBookResDownloadList(BookObjectDownloadUpload bod)
        {
            var book = bod.BookObjects[0].UserData as Util.DB.Entity.Book;
            lock (bookResDownloadList)
            {
                var bookDownload = bod.BookObjects[0].UserData as Util.DB.Entity.Book;
                foreach (var bookobjectDownUpload in bookResDownloadList)
                {
                    var downBook = bookobjectDownUpload.BookObjects[0].UserData as Util.DB.Entity.Book;
                    if (downBook.Uuid == bookDownload.Uuid)
                    {
                        return false;
                    }
                }
                bookResDownloadList.Add(bod);
                return true;
            }

        }

        /// <summary>
        /// Whether a download task for the book is still in the list, read under the list's lock.
        /// </summary>
        private bool HasDownloadTask(string bookId)
        {
            lock (bookResDownloadList)
            {
                return bookResDownloadList.Exists(b => (b.BookObjects[0].UserData as Util.DB.Entity.Book).Uuid == bookId);
            }
        }

        /// <summary>
        /// Maps a progress event back to its book: a Book object gives its own Uuid, and a Chapter
        /// gives its BookId.
        /// </summary>
        private void BookResDownload_DownloadProgressChanged(object sender, DownloadUploadProgressChangedEventArgs args)
        {
            var bookId = "";
            if (args.BookObject.UserData is Util.DB.Entity.Book)
            {
                bookId = (args.BookObject.UserData as Util.DB.Entity.Book).Uuid;
            }
            else if (args.BookObject.UserData is Util.DB.Entity.Chapter)
            {
                var chapter = args.BookObject.UserData as Util.DB.Entity.Chapter;
                bookId = chapter.BookId;
            }


            // The list is read under its lock.
            List<BookObjectDownloadUpload> blist;
            // Copies the matching tasks under the lock, so the IsRunning checks and the handler
            // calls run outside it.
            lock (bookResDownloadList)
            {
                blist = (from o in bookResDownloadList
                         where (o.BookObjects[0].UserData as Util.DB.Entity.Book).Uuid == bookId
                         select o).ToList();
            }


            // Progress is dropped while any matching task is stopped, for example just after a
            // pause. With no matching task at all, the loop runs zero times and the event is still
            // raised.
            foreach (BookObjectDownloadUpload bookObjDlUl in blist)
            {
                if (!bookObjDlUl.IsRunning)
                {
                    return;
                }
            }

            DLStatusArgs statusargs = new DLStatusArgs();


            // The percentage covers the whole task, not just the object that reported.
            statusargs.Percentage = args.TotalTransferredPercentage;
            statusargs.DownloadSpeed = args.Speed;
            statusargs.status = "downloading";
            var eventHandler = DownloadStatusChange;
            if (eventHandler != null)
            {
                // Each handler is called through DynamicInvoke on the engine's calling thread. An
                // exception in one handler comes back wrapped and stops the handlers after it.
                var methodS = eventHandler.GetInvocationList();
                foreach (Delegate method in methodS)
                {

                    method.DynamicInvoke(new object[] { bookId, statusargs });
                }
            }
        }


        /// <summary>
        /// Turns an SDK progress report into a DLStatusArgs. The speed text is lowercased and the
        /// number before "kb" is divided by 1000, while a number before "mb" is used as it is. For
        /// example, "250kb" gives 0.25 and "1.5mb" gives 1.5; text with neither unit leaves 0.
        /// </summary>
        private void LantevanBookResDownload_DownloadProgressChanged(JXP.Models.TransferTextbookModel tb)
        {
            double speed = 0;
            string msg = string.Empty;
            var trate = tb.Speed.ToLower();
            if (trate.Contains("kb"))
            {
                // TryParse sets speed to 0 when it fails, so the division only applies to a parsed
                // value.
                if (double.TryParse(trate.Substring(0, trate.IndexOf("kb")), out speed))
                    speed = speed / 1000;
            }
            else if (trate.Contains("mb"))
            {
                if (!double.TryParse(trate.Substring(0, trate.IndexOf("mb")), out speed))
                    speed = 0;
            }
            DLStatusArgs statusargs = new DLStatusArgs();
            statusargs.Percentage = tb.TransProgress;
            statusargs.DownloadSpeed = speed;
            statusargs.status = "downloading";
            // At 100 the status is "part_finished" when ResourceDownload is 1 and the book either
            // skipped resources or has TransType 1; otherwise it is "finished". The status is
            // stored under TextBookId, while the event is raised with the model's ID.
            if (statusargs.Percentage == 100)
            {
                if (CommonParamter.Instance.ResourceDownload == 1 && (tb.IsDownloadResource == 0 || tb.TransType == 1))
                    statusargs.status = "part_finished";
                else statusargs.status = "finished";
                DBEngine.BookDao.UpdateStatus(tb.TextBookId, statusargs.status, out msg);
            }
            var eventHandler = DownloadStatusChange;
            if (eventHandler != null)
            {
                var methodS = eventHandler.GetInvocationList();
                foreach (Delegate method in methodS)
                {
                    method.DynamicInvoke(new object[] { ((TextbookModel)tb).ID, statusargs });
                }
            }
        }

        /// <summary>
        /// Used both as the SDK's removal callback and by the catch in InnerDLLantevanBooks. It
        /// clears the shelf busy flag, sends two MessageHub messages, stores "exceptional" and
        /// raises it with percentage 0.
        /// </summary>
        private void LantevanRemoveDownloadFail(string bookId)
        {
            string msg = string.Empty;
            DLStatusArgs statusargs = new DLStatusArgs();
            statusargs.Percentage = 0;
            statusargs.status = "exceptional";
            DigiBookShelf.VM.IsBusy = false;
            MessageHub.Execute("OnlineReadingDownloadExceptional");
            MessageHub.Execute("ShowNetworkProblem");
            DBEngine.BookDao.UpdateStatus(bookId, "exceptional", out msg);
            var eventHandler = DownloadStatusChange;
            if (eventHandler != null)
            {
                var methodS = eventHandler.GetInvocationList();
                foreach (Delegate method in methodS)
                {
                    method.DynamicInvoke(new object[] { bookId, statusargs });
                }

            }
        }

        /// <summary>
        /// Dispatches on the completion state. SUCCESS means the whole task is done. PART_STATE
        /// means one object is done: a chapter is marked finished and unpacked, and the book PDF is
        /// unpacked only when its local path ends in .zip. PANDDING_ERROR stores "exceptional" and
        /// removes the task. FAILED leaves the task listed, so a resume can start it again, and any
        /// other state removes it.
        /// </summary>
        private void BookResDownload_DownloadCompleted(object sender, DownloadUploadCompletedEventArgs args)
        {
            var flag = false;
            var msg = "";
            var bookId = "";
            var chapterId = "";
            // A UserData that is neither a Book nor a Chapter ends handling here with no status
            // change.
            if (!GetBookIdAndChapterId(args, out bookId, out chapterId)) return;
            if (args.State == DownloadUploadCompleteState.SUCCESS)
            {
                string status = string.Empty;
                List<Util.DB.Entity.Book> books = null;
                List<Chapter> chapters = null;
                // If the book row cannot be listed, "exceptional" is raised, yet the task is still
                // removed below.
                if (DBEngine.BookDao.ListByBookID(new List<string> { bookId }, out books, out msg))
                {
                    // The book ends finished or part_finished by the user's chapters, as
                    // UnZipMelnetorBooks sets it, and is stored so (a plain PDF is never unpacked).
                    // If unpacking is still running for this book, listeners see "unzipping"
                    // instead; the unzip task stores and sends the final one.
                    if (DigiUtil.IsUnzipping(bookId, true))
                    {
                        status = "unzipping";
                    }
                    else
                    {
                        status = DigiUtil.IsBookFinishedOrPartFinished(bookId) ? "finished" : "part_finished";
                        DBEngine.BookDao.UpdateStatus(bookId, status, out msg);
                    }
                    // Creates the per-user client folder and its res subfolder inside the book's
                    // download folder.
                    Directory.CreateDirectory(DigiContext.BookDownloadDir + "/" + bookId + "/client/" + DigiContext.CurrentUser.Uuid);
                    Directory.CreateDirectory(DigiContext.BookDownloadDir + "/" + bookId + "/client/" + DigiContext.CurrentUser.Uuid + "/res");
                }
                else
                {
                    status = "exceptional";
                    logger.Error(msg);
                }
                DLStatusArgs statusargs = new DLStatusArgs();
                statusargs.Percentage = 100;
                statusargs.status = status;
                var eventHandler = DownloadStatusChange;
                if (eventHandler != null)
                {
                    var methodS = eventHandler.GetInvocationList();
                    foreach (Delegate method in methodS)
                    {
                        method.DynamicInvoke(new object[] { bookId, statusargs });
                    }
                }
                // Forced, so the task is removed even if the engine still reports it as running.
                RemoveFromResDownloadList(bookId, true);
            }
            else if (args.State == DownloadUploadCompleteState.PART_STATE)
            {
                // An empty chapterId means the finished object was the book PDF; see
                // GetBookIdAndChapterId.
                if (chapterId != "")
                {
                    DBEngine.ChapterDao.Update(chapterId, true, out msg);
                    DBEngine.UserChapterDao.UpdateStatus(DigiContext.CurrentUser.Uuid, chapterId, "finished", out msg);

                    List<Util.DB.Entity.Chapter> chapters = null;
                    DBEngine.ChapterDao.ListByBook(bookId, out chapters, out msg);
                    chapters = chapters.FindAll(c => c.ChapterId == chapterId);
                    // UserData is a Chapter here, so the Book argument is null and
                    // UnZipMelnetorBooks only unpacks this one chapter.
                    UnZipMelnetorBooks(args.BookObject.UserData as Util.DB.Entity.Book, chapters.FindAll(c => c.ChapterId == chapterId).ToArray());
                }
                else
                {
                    string pdfpath = args.BookObject.ObsInfo.DownloadUploadFile;
                    if (pdfpath.ToLower().EndsWith(".zip"))
                    {
                        UnZipMelnetorBooks(args.BookObject.UserData as Util.DB.Entity.Book, null);
                    }
                }
            }
            else if (args.State == DownloadUploadCompleteState.PANDDING_ERROR)
            {
                DLStatusArgs statusargs = new DLStatusArgs();
                statusargs.Percentage = 100;
                statusargs.status = "exceptional";
                DigiBookShelf.VM.IsBusy = false;
                MessageHub.Execute("OnlineReadingDownloadExceptional");
                DBEngine.BookDao.UpdateStatus(bookId, "exceptional", out msg);
                // Unlike the other branches, the handlers run synchronously on the UI dispatcher
                // here, and the task is removed only after they return.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    var eventHandler = DownloadStatusChange;
                    if (eventHandler != null)
                    {
                        var methodS = eventHandler.GetInvocationList();
                        foreach (Delegate method in methodS)
                        {
                            method.DynamicInvoke(new object[] { bookId, statusargs });
                        }

                    }
                }));
                RemoveFromResDownloadList(bookId, true);
            }
            else if (args.State != DownloadUploadCompleteState.FAILED)
            {
                RemoveFromResDownloadList(bookId, true);
            }

        }

        /// <summary>
        /// Unpacks on thread-pool tasks. For a book, it unpacks the PDF zip, stores finished or
        /// part_finished whatever the unzip result, and on success puts the final PDF in place of
        /// the plain one. Each chapter whose pack file exists is unpacked in its own task and then
        /// marked finished; a chapter without its file is skipped with no status change. In both
        /// paths the book status is raised only when no download task for the book remains listed.
        /// </summary>
        public void UnZipMelnetorBooks(Util.DB.Entity.Book book, Chapter[] chapters)
        {
            var msg = string.Empty;
            if (book != null)
            {
                var flag = false;
                var bookId = book.Uuid;
                var zipFullName = DigiUtil.GetBookPDFZipFullName(bookId);

                Task.Factory.StartNew(() =>
                {
                    DBEngine.BookDao.UpdateStatus(bookId, "unzipping", out msg);
                    Debug.WriteLine("Pdf解压开始： " + zipFullName);
                    flag = DigiUtil.UnzipBookRes(zipFullName);
                    Debug.WriteLine("Pdf解压结束： " + zipFullName);
                    // The status is computed after the unzip and stored even when the unzip
                    // returned false.
                    string status = DigiUtil.IsBookFinishedOrPartFinished(bookId) ? "finished" : "part_finished";
                    DBEngine.BookDao.UpdateStatus(bookId, status, out msg);
                    if (flag)
                    {
                        var pdfFinalFullName = DigiUtil.GetBookPDFinalFullName(bookId);
                        var pdfFullName = DigiUtil.GetBookPDFullName(bookId);
                        // File.Move throws if the destination exists, so the old PDF is deleted
                        // first.
                        if (File.Exists(pdfFullName))
                        {
                            File.Delete(pdfFullName);
                        }
                        if (File.Exists(pdfFinalFullName))
                        {
                            File.Move(pdfFinalFullName, pdfFullName);
                        }
                        else
                        {
                            logger.Error("pdf final file does not exists" + pdfFinalFullName);
                        }
                        // While the task is still listed, the SUCCESS branch of
                        // BookResDownload_DownloadCompleted reports the book's status when the
                        // whole task ends.
                        if (!HasDownloadTask(bookId))
                        {//同一本书，下载完 和解压完 一起更新为最终状态
                            Debug.WriteLine("下载完再更新解压状态....");
                            DLStatusArgs statusargs = new DLStatusArgs();
                            statusargs.Percentage = 100;
                            statusargs.status = status;
                            var eventHandler = DownloadStatusChange;
                            if (eventHandler != null)
                            {
                                var methodS = eventHandler.GetInvocationList();
                                foreach (Delegate method in methodS)
                                {
                                    method.DynamicInvoke(new object[] { bookId, statusargs });
                                }
                            }
                        }
                    }
                });

            }
            if (chapters != null)
            {
                foreach (Chapter chapter in chapters)
                {
                    var chapterId = chapter.ChapterId;
                    var bookId = chapter.BookId;
                    var resFullName = DigiUtil.GetProductChapterResFullName(bookId, chapterId);
                    bool flag = false;
                    if (File.Exists(resFullName))
                    {
                        Task.Factory.StartNew(() =>
                        {

                            DBEngine.ChapterDao.UpdateStatus(chapterId, "unzipping", ref msg);
                            Debug.WriteLine("章节解压开始： " + resFullName);
                            flag = DigiUtil.UnzipBookRes(resFullName);
                            Debug.WriteLine("章节解压结束： " + resFullName);
                            // The chapter is set to finished even after a failed unzip; only the
                            // pack file's deletion depends on the result.
                            DBEngine.ChapterDao.UpdateStatus(chapterId, "finished", ref msg);
                            if (flag)
                            {
                                if (File.Exists(resFullName)) File.Delete(resFullName);
                            }
                            else
                            {
                                logger.Error("unzip return false " + bookId + "--" + chapterId);
                            }

                            // Only the last unpack after the task's removal raises the book
                            // status; earlier ones leave it to the completion handler.
                            if (!HasDownloadTask(bookId))
                            {
                                string status = DigiUtil.IsBookFinishedOrPartFinished(bookId) ? "finished" : "part_finished";
                                DBEngine.BookDao.UpdateStatus(bookId, status, out msg);
                                DLStatusArgs statusargs = new DLStatusArgs();
                                statusargs.Percentage = 100;
                                statusargs.status = status;

                                var eventHandler = DownloadStatusChange;
                                if (eventHandler != null)
                                {
                                    var methodS = eventHandler.GetInvocationList();
                                    foreach (Delegate method in methodS)
                                    {
                                        method.DynamicInvoke(new object[] { bookId, statusargs });
                                    }
                                }
                            }

                        });
                    }
                }
            }
        }

        /// <summary>
        /// A Book object fills only bookId and leaves chapterId empty, while a Chapter fills both.
        /// Returns false for any other UserData, so the caller can stop.
        /// </summary>
        private bool GetBookIdAndChapterId(DownloadUploadCompletedEventArgs args, out string bookId, out string chapterId)
        {
            bookId = "";
            chapterId = "";

            var bookObj = args.BookObject;
            if (bookObj.UserData is Util.DB.Entity.Book)
            {
                bookId = (bookObj.UserData as Util.DB.Entity.Book).Uuid;
            }
            else if (bookObj.UserData is Chapter)
            {
                var chapter = bookObj.UserData as Chapter;
                bookId = chapter.BookId;
                chapterId = chapter.ChapterId;
            }
            else
            {
                logger.Warn("state of arg" + args.State);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stops and removes the first listed task for the book. Without force, only a task that is
        /// not running matches; with force, any task for the book does. For example, a call with
        /// force false while the book's task is running removes nothing.
        /// </summary>
        public void RemoveFromResDownloadList(string bookId, bool force = false)
        {
            lock (bookResDownloadList)
            {
                var i = 0;
                //非正常下载暂停（某个pdf下载失败...），就会可能导致任务没从队列移除

                for (i = 0; i < bookResDownloadList.Count; i++)
                {
                    var bObj = bookResDownloadList[i].BookObjects[0];
                    // Reduces to (force or not running) and the same Uuid.
                    if ((((!bookResDownloadList[i].IsRunning) && (!force))
                     || (force)) && (bookId == (bObj.UserData as Util.DB.Entity.Book).Uuid)
                       )
                    {
                        break;
                    }
                }
                // i equals Count only when the loop found no match.
                if (i != bookResDownloadList.Count)
                {
                    //根据任务模型删除已经暂停的任务
                    bookResDownloadList[i].Stop();
                    bookResDownloadList.RemoveAt(i);
                    // The 100 ms sleep happens while the lock is held, so other list operations
                    // wait for it.
                    Thread.Sleep(100);
                }

            }


        }
    }
}
