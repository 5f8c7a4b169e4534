/*
 * Imports and exports textbook packages on one BackgroundWorker. ImportAsync or ExportAsync sets
 * isImport and starts the worker, BgWorker_DoWork handles each package file or book in turn, and
 * completion raises BookIECompleted. Import reads a length-prefixed encrypted book id, checks the
 * database, extracts the rest of the file as a password-protected zip and rebuilds book, chapter
 * and user rows from JSON files in it. Export writes those rows as JSON into the book folder and
 * zips it. IEStatus and BookId are shared by every file of a batch, so afterwards they hold the
 * last values any file set.
 */
using DigiBook.Bussiness;
using Newtonsoft.Json;
using NLog;
using NLog.Config;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using Util;

namespace DigiBook.Utils
{
    public class BookIEMng
    {
        /// <summary>
        /// Status codes stored in IEStatus; IEStatusText maps them to messages, and any other
        /// value, null included, falls to the success text.
        /// </summary>
        public const string IE_STATUS_OK = "OK";
        public const string IE_STATUS_NOT_OK = "NOT_OK";
        public const string IE_STATUS_BOOK_EXISTS = "EXISTS";
        public const string IE_STATUS_BOOK_EXCEPTION = "EXCEPTION";
        public const string IE_STATUS_SECRET_ERROR = "SECRET_ERROR";
        public const string IE_STATUS_SRC_NOT_EXISTS = "NOT_EXISTS";
        public const string IE_STATUS_DB_ERROR = "DB_ERROR";

        public delegate void BookIECompletedDelegate(object sender);
        /// <summary>
        /// Raised once per batch from RunWorkerCompleted, with this manager as sender; there is no
        /// per-file event.
        /// </summary>
        public event BookIECompletedDelegate BookIECompleted = null;

        /// <summary>
        /// Set only when an import's unzip-and-insert step returns true; a failed file leaves the
        /// previous value.
        /// </summary>
        public string BookId { get; set; }
        public string IEStatus { get; set; }
        public static Logger logger = LogManager.GetLogger("ImportExportUtil");

        private static readonly string _localResDir = "local_res";

        // 教材版本号
        private string bookVersion = "";
        // 教材名称
        private string bookName = "";
        /// <summary>
        /// EXCEPTION and the default case switch their wording on isImport, so read this before
        /// another run changes the mode.
        /// </summary>
        public string IEStatusText
        {
            get
            {
                if (IEStatus == IE_STATUS_BOOK_EXISTS)
                {
                    return "教材已存在";
                }
                else if (IEStatus == IE_STATUS_BOOK_EXCEPTION)
                {
                    return isImport ? "导入教材异常" : "导出教材异常";
                }
                else if (IEStatus == IE_STATUS_SECRET_ERROR)
                {
                    return "教材相关信息错误";
                }
                else if (IEStatus == IE_STATUS_SRC_NOT_EXISTS)
                {
                    return "源文件不存在";
                }
                else if (IEStatus == IE_STATUS_DB_ERROR)
                {
                    return "数据库操作异常";
                }
                else if (IEStatus == IE_STATUS_NOT_OK)
                {
                    return "导入教材失败";
                }
                else
                {
                    return isImport ? "导入教材成功" : "导出教材成功";
                }

            }
        }
        /// <summary>
        /// ExportDBData writes these file names and ImportDBData reads them back; both sides must
        /// agree or an import finds no data.
        /// </summary>
        private string bname = "book.json";
        private string csname = "chapters.json";
        private string ucsname = "user_chapters.json";
        private string ubsname = "user_books.json";

        /// <summary>
        /// Handlers are attached once, so every run of this instance goes through the same worker
        /// and the same two handlers.
        /// </summary>
        public BookIEMng()
        {
            bgWorker.WorkerReportsProgress = true;
            bgWorker.WorkerSupportsCancellation = true;
            bgWorker.DoWork += BgWorker_DoWork;
            bgWorker.RunWorkerCompleted += BgWorker_RunWorkerCompleted;
        }

        private void BgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (BookIECompleted != null)
            {
                BookIECompleted(this);
            }
        }

        /// <summary>
        /// One worker per instance: starting ImportAsync or ExportAsync while it is busy makes
        /// RunWorkerAsync throw InvalidOperationException.
        /// </summary>
        BackgroundWorker bgWorker = new BackgroundWorker();
        /// <summary>
        /// ImportAsync or ExportAsync sets this before the worker starts; DoWork reads it to pick
        /// the branch, and IEStatusText reads it to pick the wording.
        /// </summary>
        private bool isImport = true;
        /// <summary>
        /// Runs on a pool thread, and the argument must match isImport. Import takes a string
        /// array; export takes a dictionary with bsies and destDir. A wrong shape, a null value or
        /// an empty destination returns at once, and the completion event still fires. Import and
        /// Export each catch their own errors, so one failure does not stop the batch.
        /// </summary>
        private void BgWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            if (isImport)
            {
                string[] sourceZipFiles = e.Argument as string[];
                if (sourceZipFiles == null) return;
                foreach (var fileName in sourceZipFiles)
                {
                    Import(fileName);
                }
            }
            else
            {
                var arg = e.Argument as Dictionary<string, object>;
                if (arg == null) return;
                List<Util.DB.Entity.Book> bsies = arg["bsies"] as List<Util.DB.Entity.Book>;
                string destDir = arg["destDir"] as string;
                if (bsies == null || string.IsNullOrEmpty(destDir))
                    return;
                foreach (Util.DB.Entity.Book bsi in bsies)
                {
                    Export(bsi, destDir);
                }
            }
            
        }

        public void ImportAsync(string[] sourceZipFiles)
        {
            this.isImport = true;
            bgWorker.RunWorkerAsync(sourceZipFiles);
        }

        /// <summary>
        /// Both values go into one dictionary because RunWorkerAsync takes a single argument;
        /// DoWork unpacks them by these keys.
        /// </summary>
        public void ExportAsync(List<Util.DB.Entity.Book> bsies, string destDir)
        {
            this.isImport = false;
            var arg = new Dictionary<string, object>();
            arg["bsies"] = bsies;
            arg["destDir"] = destDir;
            bgWorker.RunWorkerAsync(arg);
        }

        private void Import(string sourceZipFile)
        {
            string outtxt = "";
            string bookFolder = "";
            try
            {
                // 文件不存在
                if (!File.Exists(sourceZipFile))
                {
                    IEStatus = IE_STATUS_SRC_NOT_EXISTS;
                    logger.Error(sourceZipFile + " does not exist");
                    return;
                }

                try
                {

                    // The package starts with a 4-byte Int32 length, read by BitConverter in
                    // machine byte order. That many bytes of UTF-8 text holding the encrypted id
                    // follow; for example, bytes 2C 00 00 00 mean 44 bytes follow.
                    byte[] buf = new byte[4];
                    using (FileStream fs = File.OpenRead(sourceZipFile))
                    {
                        int length = fs.Read(buf, 0, 4);
                        // A negative length makes this allocation throw OverflowException, which
                        // the inner catch records as EXCEPTION.
                        byte[] bookIdEncrypted = new byte[BitConverter.ToInt32(buf, 0)];
                        length = fs.Read(bookIdEncrypted, 0, bookIdEncrypted.Length);
                        string sourceStr = Encoding.UTF8.GetString(bookIdEncrypted);
                        string bookId = Util.Encryption.Decrypt(sourceStr);
                        if (string.IsNullOrEmpty(bookId))
                        {
                            IEStatus = IE_STATUS_SECRET_ERROR;
                            logger.Error("book_id of " + sourceZipFile + " is empty");
                            return;
                        }

                        // 数据是否已经存在
                        bool exist = Util.DB.DBEngine.BookDao.Exist(bookId, out outtxt);
                        // There are three cases. If the book row and the current user's link both
                        // exist, the status is EXISTS and nothing changes. If the book row exists
                        // without the link, the book and chapter rows are replaced. If there is no
                        // book row, the book is imported fresh. The same stream is passed on for
                        // unzipping.
                        if (exist)
                        {
                            exist = Util.DB.DBEngine.UserBookDao.Exist(DigiContext.CurrentUser.Uuid, bookId, out outtxt);
                            if (exist)
                            {
                                IEStatus = IE_STATUS_BOOK_EXISTS;
                                return;
                            }
                            if (UnzipAndAddData(fs, bookId, true))
                                BookId = bookId;
                        }
                        else
                        {
                            if (UnzipAndAddData(fs, bookId, false))
                                BookId = bookId;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Exceptions from the header, the zip itself or the database steps end here
                    // and overwrite IEStatus with EXCEPTION.
                    IEStatus = IE_STATUS_BOOK_EXCEPTION;
                    logger.Error(ex);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return;
            }
            finally
            {
                if (Directory.Exists(bookFolder))
                    Directory.Delete(bookFolder, true);
            }

        }

        /// <summary>
        /// Writes the book's database rows into its folder as JSON and zips that folder to a
        /// .gepbook file. Each failed check sets IEStatus and returns, and a thrown exception
        /// becomes EXCEPTION.
        /// </summary>
        private void Export(Util.DB.Entity.Book bsi, string destDir)
        {
            try
            {
                if (bsi != null)
                {
                    bookName = bsi.BookName;
                    bookVersion = bsi.IssueVersion;
                }

                // 必要信息为空
                if (string.IsNullOrEmpty(bookVersion))
                {
                    IEStatus = IE_STATUS_BOOK_EXCEPTION;
                    return;
                }
                if (string.IsNullOrEmpty(destDir))
                {
                    IEStatus = IE_STATUS_SRC_NOT_EXISTS;
                    return;
                }

                string bookId = bsi.Uuid;
                string bookFolder = GetBookDir(bookId);
                if (!Directory.Exists(bookFolder))
                {
                    IEStatus = IE_STATUS_SRC_NOT_EXISTS;
                    logger.Error("书本目录" + bookFolder + "不存在");
                    return;
                }
                // For example, destDir D:\out and DisplayName Math 7 give D:\out\Math 7.gepbook;
                // an existing file with that name is deleted first.
                string destFile = destDir + "\\" + bsi.DisplayName + ".gepbook";
                if (File.Exists(destFile))
                    File.Delete(destFile);
                // This runs before zipping, so the four JSON files already sit in bookFolder when
                // the archive is built.
                ExportDBData(bookFolder, bsi.Uuid);
                BookZipHelper.BookFolder = bookFolder;
                BookZipHelper.BookId = bsi.Uuid;
                BookZipHelper.Username = DigiContext.CurrentUser.UserName;
                BookZipHelper.ZipFileDirectory(destFile);
            }
            catch (Exception ex)
            {
                IEStatus = IE_STATUS_BOOK_EXCEPTION;
                logger.Error(ex);
            }
        }


        /// <summary>
        /// Extracts the archive into BookDownloadDir/bookId using the per-book password, then swaps
        /// the database rows. An existing book's book and chapter rows are snapshotted and deleted
        /// before the JSON data is inserted, and the snapshot is put back if the insert fails.
        /// Returns true only when ImportDBData succeeds; per-entry extraction errors are logged and
        /// skipped instead.
        /// </summary>
        private bool UnzipAndAddData(FileStream fs, string bookId, bool bookExists)
        {
            string localRes = DigiContext.BookDownloadDir + "/" + bookId;
            if (!Directory.Exists(localRes))
            {
                Directory.CreateDirectory(localRes);
            }
            string outtxt = "";
            var destDir = localRes;
            string pwd = BookZipHelper.GetBookZipPassword(bookId);
            using (ZipFile zf = new ZipFile(fs))
            {
                zf.Password = pwd;
                foreach (ZipEntry zipEntry in zf)
                {
                    zipEntry.CompressionMethod = CompressionMethod.Deflated;
                    try
                    {
                        // Entries whose resolved path falls outside destDir, such as a name like
                        // ../../x.dll, are logged and skipped.
                        if (!IsPathInsideDir(destDir, Path.Combine(destDir, zipEntry.Name)))
                        {
                            logger.Error(string.Format("解压-->ErrorFileName:{0};entry path is outside of {1}", zipEntry.Name, destDir));
                            continue;
                        }
                        // A directory entry like docs/ gives dirName docs and an empty fileName,
                        // so only the folder is created. An entry like docs/p1.pdf creates docs
                        // and then writes p1.pdf.
                        string dirName = Path.GetDirectoryName(zipEntry.Name);
                        string fileName = Path.GetFileName(zipEntry.Name);
                        if (!String.IsNullOrEmpty(dirName))
                        {
                            string tmpDir = Path.Combine(destDir, dirName);
                            Directory.CreateDirectory(tmpDir);  //Create the directory if it does not exist              
                        }
                        if (!String.IsNullOrEmpty(fileName))
                        {
                            Stream source = zf.GetInputStream(zipEntry);
                            string destFile = Path.Combine(destDir, zipEntry.Name);
                            // The old file is deleted because OpenOrCreate does not truncate, so a
                            // longer old file would otherwise keep its trailing bytes.
                            if (File.Exists(destFile))
                            {
                                File.Delete(destFile);
                            }
                            using (FileStream target = new FileStream(destFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
                            {
                                byte[] buff = new byte[2048];
                                while (true)
                                {
                                    // A read error ends this file's copy with whatever was already
                                    // written, and the outer loop moves on to the next entry.
                                    try
                                    {
                                        int i = source.Read(buff, 0, buff.Length);

                                        if (i > 0)
                                        {
                                            target.Write(buff, 0, i);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        logger.Error(ex);
                                        break;
                                    }
                                }

                            }
                        }
                    }
                    catch (Exception e)
                    {
                        logger.Error(e, string.Format("解压-->ErrorFileName:{0};{1}", zipEntry.Name, e.ToString()));
                    }
                }
            }
            //删除教材数据
            bool success = false;
            Util.DB.Entity.Book oldBook = null;
            List<Util.DB.Entity.Chapter> oldChapters = null;
            // The existing rows are read before the deletes so that RestoreBook has them to
            // re-insert if the new data fails.
            if (bookExists)
            {
                // If either read fails, nothing has been deleted yet, and the import stops with
                // DB_ERROR.
                if (!Util.DB.DBEngine.BookDao.Get(bookId, out oldBook, out outtxt) || !Util.DB.DBEngine.ChapterDao.ListByBook(bookId, out oldChapters, out outtxt))
                {
                    this.IEStatus = IE_STATUS_DB_ERROR;
                    return false;
                }
                Util.DB.Entity.Book book = new Util.DB.Entity.Book();
                book.Uuid = bookId;
                success = Util.DB.DBEngine.BookDao.Delete(book, out outtxt);
                if (!success)
                {
                    this.IEStatus = IE_STATUS_DB_ERROR;
                    return false;
                }

                success = Util.DB.DBEngine.ChapterDao.DeleteByBook(bookId, out outtxt);
                if (!success)
                {
                    this.IEStatus = IE_STATUS_DB_ERROR;
                    return false;
                }
            }
            success = ImportDBData(localRes, bookId);
            if (!success)
            {
                logger.Error("插入数据库数据错误");
                // Restoring applies only to replaced books; the extracted files stay in localRes
                // either way.
                if (bookExists && oldBook != null)
                    RestoreBook(oldBook, oldChapters);
                return false;
            }
            return true;

        }


        /// <summary>
        /// Loads the book, its chapters, and the current user's chapter and book-link rows,
        /// returning false at the first failed query before any file is written. It then writes
        /// each set as UTF-8 JSON, overwriting earlier copies.
        /// </summary>
        private bool ExportDBData(string bookFolder, string bookId)
        {
            string outtxt = "";
            Util.DB.Entity.Book book = null;
            List<Util.DB.Entity.Chapter> chapters = null;
            List<Util.DB.Entity.UserChapter> userChapters = null;
            List<Util.DB.Entity.UserBook> userBooks = null;

            bool success = Util.DB.DBEngine.BookDao.Get(bookId, out book, out outtxt);
            if (!success)
            {
                logger.Error(outtxt);
                return false;
            }
            success = Util.DB.DBEngine.ChapterDao.ListByBook(bookId, out chapters, out outtxt);
            if (!success)
            {
                logger.Error(outtxt);
                return false;
            }
            success = Util.DB.DBEngine.UserChapterDao.ListByUserAndBook(DigiContext.CurrentUser.Uuid, bookId, out userChapters, out outtxt);
            if (!success)
            {
                logger.Error(outtxt);
                return false;
            }

            success = Util.DB.DBEngine.UserBookDao.ListByUserIdAndBookIds(DigiContext.CurrentUser.Uuid, new List<string> { bookId }, out userBooks, out outtxt);
            if (!success)
            {
                logger.Error(outtxt);
                return false;
            }

            try
            {
                File.WriteAllText(bookFolder + "/" + bname, Newtonsoft.Json.JsonConvert.SerializeObject(book), Encoding.UTF8);
                File.WriteAllText(bookFolder + "/" + csname, Newtonsoft.Json.JsonConvert.SerializeObject(chapters), Encoding.UTF8);
                File.WriteAllText(bookFolder + "/" + ucsname, Newtonsoft.Json.JsonConvert.SerializeObject(userChapters), Encoding.UTF8);

                File.WriteAllText(bookFolder + "/" + ubsname, Newtonsoft.Json.JsonConvert.SerializeObject(userBooks), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds database rows from the four JSON files and stamps the current time on the book
        /// and on each user-book row. A package owned by another user is refused with NOT_OK. The
        /// rows are then inserted as book, chapters, user chapters and user books, and the first
        /// failed insert sets DB_ERROR and returns.
        /// </summary>
        private bool ImportDBData(string bookFolder, string bookId)
        {
            string outtxt = "";
            Util.DB.Entity.Book book = null;
            List<Util.DB.Entity.Chapter> chapter = null;
            List<Util.DB.Entity.UserChapter> userChapter = null;            
            List<Util.DB.Entity.UserBook> userBook = null;

            try
            {
                // GetBookObject returns null for a missing or unreadable file; the dereferences
                // that follow then throw, and the catch below turns that into EXCEPTION.
                book = GetBookObject<Util.DB.Entity.Book>(bookFolder, bname);
                book.LastUpdateTime = DigiUtil.ConvertDateTimeToInt(DateTime.Now);
                chapter = GetBookObject<List<Util.DB.Entity.Chapter>>(bookFolder, csname);
                userChapter = GetBookObject<List<Util.DB.Entity.UserChapter>>(bookFolder, ucsname);
                userBook = GetBookObject<List<Util.DB.Entity.UserBook>>(bookFolder, ubsname);
                if (userBook.Count > 0)
                {
                    // Only the first user-book row's UserId is compared, and an empty list skips
                    // the check; this reads Rostrum.BusinessContext's CurrentUser, while the other
                    // steps use DigiContext.
                    if (userBook[0].UserId != Rostrum.BusinessContext.BusinessContext.CurrentUser.Uuid)
                    {
                        IEStatus = IE_STATUS_NOT_OK;
                        logger.Error(outtxt);
                        return false;
                    }
                }

                foreach (var ub in userBook)
                {
                    ub.LastUpdateTime = book.LastUpdateTime;
                }

                bool success = Util.DB.DBEngine.BookDao.Insert(book, out outtxt);
                if (!success)
                {
                    IEStatus = IE_STATUS_DB_ERROR;
                    logger.Error(outtxt);
                    return false;
                }

                success = Util.DB.DBEngine.ChapterDao.Inserts(chapter.ToArray(), out outtxt);
                if (!success)
                {
                    IEStatus = IE_STATUS_DB_ERROR; 
                    logger.Error(outtxt);
                    return false;
                }

                success = Util.DB.DBEngine.UserChapterDao.Inserts(userChapter.ToArray(), out outtxt);
                if (!success)
                {
                    IEStatus = IE_STATUS_DB_ERROR; 
                    logger.Error(outtxt);
                    return false;
                }
                

                success = Util.DB.DBEngine.UserBookDao.Inserts(userBook.ToArray(), out outtxt);
                if (!success)
                {
                    IEStatus = IE_STATUS_DB_ERROR; 
                    logger.Error(outtxt);
                    return false;
                }               
                
                return true;
            }
            catch (Exception)
            {
                // Any exception, including one caused by a null from GetBookObject, is reported as
                // EXCEPTION without being logged.
                this.IEStatus = IE_STATUS_BOOK_EXCEPTION;
                return false;
            }

        }

        /// <summary>
        /// Reads a UTF-8 file from the book folder and deserializes it as T; any read or parse
        /// error is logged and yields null, which callers must handle.
        /// </summary>
        private T GetBookObject<T>(string bookFolder, string fileName) where T : class
        {
            try
            {
                String txt = File.ReadAllText(bookFolder + "/" + fileName, Encoding.UTF8);
                return JsonConvert.DeserializeObject<T>(txt);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Resolves both paths with GetFullPath and compares them ignoring case. The separator
        /// added to root keeps C:\books\abc from matching C:\books\abcd\x, while C:\books\abc\x
        /// still matches.
        /// </summary>
        private static bool IsPathInsideDir(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Takes the folder part of the PDF path from DigiUtil; for example, C:\res\b1\book.pdf
        /// gives C:\res\b1.
        /// </summary>
        private string GetBookDir(string bookId)
        {
            string pdf = DigiUtil.GetBookPDFullName(bookId);
            return System.IO.Path.GetDirectoryName(pdf);
        }

        /// <summary>
        /// Clears any book and chapter rows the failed import left for this id, then re-inserts the
        /// snapshot, with chapters only when it has some. A failed insert is only logged, and
        /// IEStatus keeps the error that triggered the restore.
        /// </summary>
        private void RestoreBook(Util.DB.Entity.Book oldBook, List<Util.DB.Entity.Chapter> oldChapters)
        {
            string outtxt = "";
            Util.DB.DBEngine.BookDao.Delete(oldBook, out outtxt);
            Util.DB.DBEngine.ChapterDao.DeleteByBook(oldBook.Uuid, out outtxt);
            if (!Util.DB.DBEngine.BookDao.Insert(oldBook, out outtxt)
                || (oldChapters != null && oldChapters.Count > 0 && !Util.DB.DBEngine.ChapterDao.Inserts(oldChapters.ToArray(), out outtxt)))
            {
                logger.Error(outtxt);
            }
        }
    }
}
