/*
 * Static helpers for the local book library: they build file paths under
 * DigiContext.BookDownloadDir, derive zip passwords from a book id, unpack index and resource
 * archives, and read or write book, chapter and per-user records through the DBEngine DAOs. Index
 * archives sit directly in BookDownloadDir, while the other per-book files sit under
 * BookDownloadDir/{bookId}, so the path, unzip and removal methods must agree on that layout.
 * Saving writes Book, Chapter, UserBook and UserChapter rows in that order, and the removal
 * methods delete the rows before the folders. Many failures are logged and turned into empty
 * strings, null, false or an unchanged list rather than thrown.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using Util;
using Util.DB;
using Util.DB.Entity;
using Util.Http.Entity;
using BookReader.WPF.Entity;
using JXP.Models;
using DigiBook.Utils;
using DigiBook.SDK.Public;
using DigiBook.SDK.Context;

namespace DigiBook.Bussiness
{
    public class DigiUtil
    {
        /// <summary>
        /// Each partner book's chapter list, keyed by its TbId: the shelf fills it, the chapter download dialog reads it.
        /// </summary>
        public static Dictionary<string, ChaptersModelList> DicLantevanChaDL { get; set; } =
            new Dictionary<string, ChaptersModelList>();

        static NLog.Logger logger = LogManager.GetLogger(typeof(DigiUtil).FullName);

        #region unzip
        /// <summary>
        /// 解压书的资源压缩包
        /// </summary>
        /// <param name="resFullName"></param>
        /// <returns></returns>
        public static bool UnzipBookRes(string resFullName)
        {
            if (File.Exists(resFullName))
            {
                // The book id is the archive's file name without its last extension, e.g.
                // B12.v2.zip gives B12.v2; a name whose only dot is its first character is kept
                // whole because index must be above zero.
                string bookId = Path.GetFileName(resFullName);
                int index = bookId.LastIndexOf('.');
                if (index > 0)
                {
                    bookId = bookId.Substring(0, index);
                }
                string pwd = DigiUtil.GetBookIndexPathPwd(bookId);
                pwd = string.Empty;
                // Extraction is tried first with an empty password and, only if that fails, again
                // with the DES-derived password from GetBookIndexPathPwdOld.
                bool bb = ZipHelper.UnzipFileTo(resFullName, "", pwd);
                if (!bb)
                {
                     pwd = DigiUtil.GetBookIndexPathPwdOld(bookId);
                    bb = ZipHelper.UnzipFileTo(resFullName, "", pwd);
                    if (!bb)
                    {
                        // The archive is deleted on both the failure path here and the success
                        // path below, so a failed archive is not kept for a retry.
                        File.Delete(resFullName); return false;
                    }
                }

                File.Delete(resFullName); return true;
            }
            else { logger.Error(resFullName + "does not exist"); return false; }

        }

        public static BookIndexInfo GetBookIndexInfo(Book book)
        {
            try
            {
                string jsonStr;
                string bookIndexFullPath = GetBookIndexFullName(book.IndexPath);

                string bookIndexFileName = Path.GetFileName(bookIndexFullPath);
                int index = bookIndexFileName.LastIndexOf('.');
                if (index > 0)
                {
                    bookIndexFileName = bookIndexFileName.Substring(0, index);
                }
                // Example: IndexPath a/b/X.zip maps to BookDownloadDir/X.zip, which is unpacked to
                // the folder BookDownloadDir/X, and the index is then read from
                // BookDownloadDir/X/X.json.
                string unzipDir = Path.GetDirectoryName(bookIndexFullPath) + "/" + bookIndexFileName;
                string indexFilePath = unzipDir + "/" + bookIndexFileName + ".json";
                // Unzipping happens only while the .json is missing, so an index extracted once is
                // reused; the archive password is the AES value of the base name X.
                if (!File.Exists(indexFilePath))
                {
                    string key = GetBookIndexPathPwd(bookIndexFileName);
                    bool b = ZipHelper.Unzip(bookIndexFullPath, key);
                    
                    if (!b)
                    {
                        logger.Error("unzip return false");
                        return null;
                    }
                }


                jsonStr = File.ReadAllText(indexFilePath);

                // Any exception, from a missing file after unzipping to malformed JSON, is caught
                // below and logged, and the caller gets null.
                return BookIndexInfo.Unmarshal(jsonStr);
               
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }
        #endregion



        #region path
        public static string GetBookIndexFullName(string indexPath)
        {
            if (String.IsNullOrEmpty(indexPath))
            {
                return "";
            }

            // Only the text after the last slash is kept, so server paths collapse into
            // BookDownloadDir; a slash at position 0 is not treated as a separator and the string
            // is appended whole.
            int si = indexPath.LastIndexOf('/');
            if (si > 0)
            {
                return DigiContext.BookDownloadDir + "/" + indexPath.Substring(si + 1);
            }
            else
            {
                return DigiContext.BookDownloadDir + "/" + indexPath;
            }
        }
        public static string GetBookPDFZipFullName(string bookId)
        {
            if (String.IsNullOrEmpty(bookId))
            {
                logger.Error("some parameter is empty, bookId " + bookId);
                return "";
            }

            // For bookId B12 this gives BookDownloadDir/B12/B12.zip; RemoveBookAndProductRes
            // rebuilds the same path from the PDF name.
            return DigiContext.BookDownloadDir + "/" + bookId + "/" + bookId + ".zip";
        }
        public static string GetBookPDFullName(string bookId)
        {
            if (String.IsNullOrEmpty(bookId))
            {
                logger.Error("DigiUtil.GetBookPDFullName bookId is empty");
                return "";
            }

            return DigiContext.BookDownloadDir + "/" + bookId + "/" + bookId + ".pdf";
        }
        public static string GetBookPDFinalFullName(string bookId) {
            if (String.IsNullOrEmpty(bookId)) {
                logger.Error("DigiUtil.GetBookPDFullName bookId is empty");
                return "";
            }

            // Same folder as the PDF, with a final- prefix, e.g.
            // BookDownloadDir/B12/final-B12.pdf; RemoveBookAndProductRes does not delete this
            // file.
            return DigiContext.BookDownloadDir + "/" + bookId + "/final-" + bookId + ".pdf";
        }
        public static string GetBookClientDir(string userName, string bookId)
        {
            // Only bookId is checked; an empty userName yields the client folder itself rather
            // than one user's subfolder.
            if (String.IsNullOrEmpty(bookId))
            {
                return "";
            }

            return DigiContext.BookDownloadDir + "/" + bookId + "/client/" + userName;
        }
        public static string GetProductChapterResFullName(string bookId, string chapterId)
        {
            if (String.IsNullOrEmpty(bookId) || String.IsNullOrEmpty(chapterId))
            {
                logger.Error("some parameter is empty, bookId " + bookId + " chapterId " + chapterId);
                return "";
            }

            // Each chapter's resource archive sits in the book's resource subfolder, which
            // RemoveBookAndProductRes deletes as a whole.
            return DigiContext.BookDownloadDir + "/" + bookId + "/resource/" + chapterId + ".zip";
        }

        public static string GetBookIndexPathPwd(string pToEncrypt)
        {
            string AESAuthKey = DigiContants.BookIndexPathEncKey;
            string AESAuthIV = AESAuthKey;
            // A key longer than 16 characters is split: its first 16 characters become the AES key
            // and its last 16 the IV, e.g. a 20-character key uses characters 0–15 and 4–19; a
            // shorter key serves as both.
            if (AESAuthKey.Length > 16)
            {
                AESAuthIV = AESAuthKey.Substring(AESAuthKey.Length - 16);
                AESAuthKey = AESAuthKey.Substring(0, 16);
            }
            return Util.Encryption.EncodeAES(pToEncrypt, AESAuthKey, AESAuthIV);
        }

        public static string GetBookIndexPathPwdOld(string pToEncrypt)
        {
            string sKey = DigiContants.BookIndexPathEncKey;

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // ECB encrypts each block independently and ignores the IV, so the same bookId always
            // produces the same password, which is what lets it open the same archive every time.
            des.Mode = CipherMode.ECB;

            Byte[] inputByteArray = Encoding.UTF8.GetBytes(pToEncrypt);

            // The key needs at least 8 characters, or Substring throws, and those 8 characters
            // must encode to exactly 8 UTF-8 bytes for a valid DES key.
            des.Key = Encoding.UTF8.GetBytes(sKey.Substring(0, 8)); //密码必须是8位
            des.IV = Encoding.UTF8.GetBytes(sKey.Substring(0, 8));
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(),
                    CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();

                    // ms is read only after FlushFinalBlock, so the Base64 text includes the final
                    // padded block.
                    return EncodeBase64(ms.ToArray());
                }
            }
        }

        #endregion

        #region db
        public static Chapter[] GetChapterListWithStatus(string userId, string bookId)
        {
            string msg = "";
            List<Chapter> chapters = null;
            // On success the book's chapters get the current user's statuses merged in by the
            // overload below; when the query reports failure, the chapters it returned are passed
            // back without that merge.
            bool b = DBEngine.ChapterDao.ListByBook(bookId, out chapters, out msg);
            if (!b)
            {
                logger.Error("Util.DB.DBEngine.ChapterDao.ListByBook return " + msg);

                return chapters.ToArray();
            }

            return GetChapterListWithStatus(userId, bookId, chapters.ToArray());
        }


        /// <summary>
        /// Statuses are written into the passed Chapter objects in place, and the same array is
        /// returned; an empty or null input gives a new empty array.
        /// </summary>
        public static Chapter[] GetChapterListWithStatus(string userId, string bookId, Chapter[] chapters)
        {
            if (chapters == null || chapters.Length == 0)
            {
                return new Chapter[0];
            }
            List<UserChapter> userChapters = null;
            string msg = "";
            bool b = DBEngine.UserChapterDao.ListByUserAndBook(userId, bookId, out userChapters, out msg);
            // If the user's records cannot be read, the chapters are returned with the statuses
            // they already had.
            if (!b)
            {
                logger.Error("Util.DB.DBEngine.ChapterDao.ListByUserAndBook return false " + msg);
                return chapters;
            }

            if (userChapters.Count > 0)
            {
                Dictionary<string, UserChapter> dicUc = new Dictionary<string, UserChapter>();
                foreach (UserChapter uc in userChapters)
                {
                    // Dictionary.Add throws if two user chapters share a ChapterId, and that
                    // exception is not caught here.
                    dicUc.Add(uc.ChapterId, uc);
                }
                foreach (Chapter bch in chapters) {
                    // A chapter with no user record keeps its current Status; no user records at
                    // all leaves every chapter as it was.
                    if (dicUc.ContainsKey(bch.ChapterId))
                    {
                        bch.Status = dicUc[bch.ChapterId].Status;
                    }
                } 
                return chapters;
            }
            else {
                return chapters;
            }

        }
        #endregion

        #region remove
        public static void RemoveBook(Book book,out string msg, bool force = false)
        {
            msg = "";
            try
            {
                // Unless force is set, nothing is removed while another user still holds the book;
                // msg then carries the DAO's message.
                if (!force)
                {
                    if (DBEngine.BookDao.ExistWithOthers(DigiContext.CurrentUser.Uuid, book.Uuid, out msg))
                    {
                        //can not remove book
                        return;
                    }
                }
                

                // Each DAO call overwrites msg, so only the last step's message reaches the
                // caller.
                DBEngine.BookDao.Delete(book, out msg);

                DBEngine.ChapterDao.DeleteByBook(book.Uuid, out msg);

                string bookIndexFullName = DigiUtil.GetBookPDFullName(book.Uuid);
                string bookDir = Path.GetDirectoryName(bookIndexFullName);
                // The folder is BookDownloadDir/{uuid}, the PDF's directory; it is kept for one
                // edition name. A null TextbookEdition or a missing folder throws and is caught
                // below.
                if (book.TextbookEdition.Trim() != "人教")
                {
                    Directory.Delete(bookDir, true);
                }
                

            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Unlike RemoveBook, no check for other users is made. Only the resource folder, the PDF
        /// and the zip are deleted; the client folders and the final- PDF stay.
        /// </summary>
        public static void RemoveBookAndProductRes(Book book)
        {
            try
            {
                string msg = "";
                DBEngine.BookDao.Delete(book, out msg);

                DBEngine.ChapterDao.DeleteByBook(book.Uuid, out msg);

                string bookIndexFullName = DigiUtil.GetBookPDFullName(book.Uuid);
                // product_name is the bookId itself, so zipFileName matches GetBookPDFZipFullName.
                string product_name = Path.GetFileNameWithoutExtension(bookIndexFullName);
                string bookDir = Path.GetDirectoryName(bookIndexFullName);

                string resourceDir = Path.Combine(bookDir, "resource");
                string zipFileName = Path.Combine(bookDir, product_name + ".zip");
                if (Directory.Exists(resourceDir))
                {
                    Directory.Delete(resourceDir, true);

                }

                if (File.Exists(bookIndexFullName)) {
                    File.Delete(bookIndexFullName);
                }
                if (File.Exists(zipFileName))
                {
                     
                    File.Delete(zipFileName);
                }


            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }

        }

        /// <summary>
        /// 删除指定目录下的资源等。
        /// </summary>
        /// <param name="book"></param>
        public static void RemoveClientRes(Book book)
        {
            string msg = "";
            try
            {
                // Deletes the current user's client folder and everything in it; an empty book id
                // gives an empty path, whose exception is logged below.
                string clientDir = DigiUtil.GetBookClientDir(DigiContext.CurrentUser.Uuid, book.Uuid); ;
                Directory.Delete(clientDir, true);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        #endregion

        #region others

        public static void Save(Book book, List<Chapter> allChapters, List<Chapter> chaptersSelected)
        {
            string msg = "";
            //重置时间
            book.LastUpdateTime = ConvertDateTimeToInt(DateTime.Now);
            // Each insert runs only if the previous one succeeded, and nothing is rolled back, so
            // a failure leaves the earlier rows in place.
            bool b = DBEngine.BookDao.Insert(book, out msg);
            if (!b)
            {
                logger.Error("Util.DB.DBEngine.BookDao.Insert return false " + msg);
            }
            else
            {
                // Chapters with no BookId are tied to this book; chapters that already have one
                // keep it.
                allChapters.ForEach(chpt => {
                    if (string.IsNullOrEmpty(chpt.BookId))
                        chpt.BookId = book.Uuid;
                });
                b = DBEngine.ChapterDao.Inserts(allChapters.ToArray(), out msg);
                if (!b)
                {
                    logger.Error("Util.DB.DBEngine.ChapterDao.Inserts return false " + msg);
                }
                else
                {
                    UserBook ub = new UserBook();
                    ub.BookId = book.Uuid;
                    ub.UserId = DigiContext.CurrentUser.Uuid;
                    ub.Status = "downloading";
                    // The UserBook shares the book's fresh timestamp and starts with status
                    // downloading.
                    ub.LastUpdateTime = book.LastUpdateTime;
                    b = DBEngine.UserBookDao.Insert(ub, out msg);
                    if (!b)
                    {
                        logger.Error("Util.DB.DBEngine.UserBookDao.Insert return false " + msg);
                    }
                    else
                    {
                        List<UserChapter> productChapterList = new List<UserChapter>();
                        foreach (Chapter chpt in chaptersSelected)
                        {
                            UserChapter pc = new UserChapter();
                            pc.ChapterId = chpt.ChapterId;
                            // Selected chapters already finished keep that status; every other
                            // selected chapter is stored as selected.
                            if (chpt.Status == "finished")
                                pc.Status = "finished";
                            else
                                pc.Status = "selected";
                            pc.UserId = DigiContext.CurrentUser.Uuid;
                            productChapterList.Add(pc);
                        }
                        
                        b = DBEngine.UserChapterDao.Inserts(productChapterList.ToArray(), out msg);
                        if (!b)
                        {
                            logger.Error("Util.DB.DBEngine.ChapterDao.Inserts return false " + msg);
                        }
                    }
                }
            }
        }

        public static bool IsBookFinishedOrPartFinished(string uuid)
        {
            string msg;
            List<Chapter> allChapters = null;
            List<UserChapter> userChapters = null;
            bool b = DBEngine.ChapterDao.ListByBook(uuid,out allChapters, out msg);
            if (b)
            {
                b = DBEngine.UserChapterDao.ListByUserAndBook(DigiContext.CurrentUser.Uuid,uuid, out userChapters, out msg);
                if (b)
                {
                    // Only counts are compared, not statuses: 10 chapters with 10 user records
                    // gives true, and so do 0 and 0. Any failed query gives false.
                    if (allChapters.Count == userChapters.Count) return true;
                    else return false;
                }
                else return false;
            }
            else return false;
        }

        public static bool IsUnzipping(string bookId, bool checkBookItself = true)
        {
            string msg;
            List<Book> books = null;
            List<Chapter> chapters = null;
            if (DBEngine.BookDao.ListByBookID(new List<string>() { bookId }, out books, out msg))
            {
                // The first returned book is read; with checkBookItself false, only the chapter
                // statuses are checked.
                if (checkBookItself && books[0].Status == "unzipping") return true;
                if (DBEngine.ChapterDao.ListByBook(bookId, out chapters,out msg))
                {
                    if (chapters.Exists(c => c.Status == "unzipping"))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static List<GradeClass> ToGradeClasses(List<UserAuth> uas)
        {
            List<GradeClass> ret = new List<GradeClass>();

            // Null and empty input both give an empty list; each entry maps one-to-one, with Grade
            // stored as GradeId.
            if (uas == null || uas.Count == 0)
            {
                return ret;
            }

            foreach (UserAuth ua in uas)
            {
                GradeClass gc = new GradeClass();
                gc.ClassId = ua.ClassId;
                gc.ClassName = ua.ClassName;
                gc.GradeId = ua.Grade;
                ret.Add(gc);

            }

            return ret;
        }


        /// <summary>
        /// 字节数组编码为BASE64。
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string EncodeBase64(byte[] bytes)
        {
            string cipher = "";
            // Any exception, such as null input, is swallowed and yields an empty string.
            try { cipher = System.Convert.ToBase64String(bytes); }
            catch
            {
            }
            return cipher;
        }

        /// <summary>
        /// 日期转化为long数据
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static long ConvertDateTimeToInt(DateTime time)
        {
            // The epoch is shifted into local time, so a local DateTime.Now yields milliseconds
            // since the Unix epoch, about 13 digits for current dates.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0, 0));
            // Ticks are 100 ns, so dividing by 10000 gives milliseconds; one second after the
            // epoch gives 10,000,000 ticks, hence 1000.
            long t = (time.Ticks - startTime.Ticks) / 10000;   //除10000调整为13位      
            return t;
        }

        public static void CreateDirByFileFullName(string fullName)
        {
            if (String.IsNullOrEmpty(fullName))
            {
                return;
            }

            string dir = Path.GetDirectoryName(fullName);
            if (Directory.Exists(dir))
            {
                return;
            }
            // CreateDirectory also creates any missing parent folders.
            Directory.CreateDirectory(dir);
        }
        #endregion

        public static string ToSizeDesc(double size)
        {
            string[] type = { "B", "K", "M", "G" };
            double bresult = 1024.0;
            int index = 0;
            string str = "M";
            // The loop divides by 1024 until the value is below 1024, so a value of 1024^4 or more
            // reaches index 4 and type[index] throws.
            while (size >= bresult)
            {
                size /= bresult;
                index += 1;
            }
            str = type[index];

            // Results in B or K are rescaled to M so that sizes below 1 GB are shown in M: 1536
            // bytes becomes 1.5 K and then 0.00146, which rounds to 0M; 5,242,880 gives 5M;
            // 3,221,225,472 gives 3G.
            if (type[index] == "K")
            {
                size /= bresult;
                str = "M";
            }
            if (type[index] == "B")
            {
                size /= bresult;
                size /= bresult;
                str = "M";
            }
            return Math.Round(size, 2) + str;
        }
    }
}
