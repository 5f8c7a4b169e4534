using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BookCore.Entity;
using BookCore.Util;
using BookReader.WPF.Entity;
using Newtonsoft.Json;
using NLog;

using foxit.common;
using Path = System.IO.Path;

using System.Windows.Forms;

namespace BookReader.WPF
{
    public static class BookReaderApi
    {
        private static Logger logger = LogManager.GetLogger(typeof(BookReaderApi).FullName);

        /// <summary>
        /// key是book的id,value是resId列表
        /// </summary>
        public static Dictionary<string, List<string>> ListResFromOtherOne(string username, List<string> bookFullNames)
        {
            // If an exception occurs, the books collected before it are still returned.
            var resPairBook = new Dictionary<string, List<string>>();
            try
            {
                foreach (var bookFullName in bookFullNames)
                {
                    // Book files that do not exist are skipped silently.
                    if (!File.Exists(bookFullName)) continue;

                    var bookId = BookCore.Util.Util.GetBookIdByBookName(bookFullName);
                    // A book id is skipped only if it is already in the map. A book that gave no
                    // ids can be processed again through another file with the same id.
                    if (resPairBook.ContainsKey(bookId)) continue;

                    // Load points the shared singleton at this book's folder, so it must run
                    // before the listing.
                    AnnotInfoUtil.Instance.Load(Path.GetDirectoryName(bookFullName), "pc", username);
                    var atts = AnnotInfoUtil.Instance.ListAnnotInfosFromOhterOne();
                    // Books with no resources from other users are left out of the map.
                    if (atts.Count == 0) continue;

                    resPairBook[bookId] = atts.Select(o => o.Id).ToList();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            return resPairBook;
        }

        /// <summary>
        /// Loads a book's annotations for the reader from the user's folder
        /// &lt;bookFolder&gt;/client/&lt;user id&gt; (the shelf creates it by the user's id) and gives them
        /// as the page view's client JSON.
        /// </summary>
        public static string LoadAnnotJson(string bookFullName, UserInfo user)
        {
            AnnotInfoUtil.Instance.Load(Path.GetDirectoryName(bookFullName), BookCore.Entity.Platform.PC, user?.Id);
            return JsonConvert.SerializeObject(AnnotInfoUtil.Instance.GetBookAnnotInfos());
        }

        /// <summary>
        /// A note typed in the insert dialog at x, y on a book page (device pixels from the page's
        /// top-left, as the page view's AddAnnotByTopLeft takes them); its file name is &lt;id&gt;.json.
        /// </summary>
        public static AnnotInfo NewNote(string bookId, string chapterId, int pageIndex, int x, int y, string text)
        {
            string id = Guid.NewGuid().ToString("N");
            return new AnnotInfo
            {
                Id = id, Name = id + ".json", BookId = bookId, ChapterId = chapterId, PageIndex = pageIndex,
                Type = AnnoType.Mark, Platform = BookCore.Entity.Platform.PC, Text = text, X = x, Y = y
            };
        }

        public static bool RemoveRes(string username, string bookFullName, List<string> resIds)
        {
            if (!File.Exists(bookFullName))
            {
                logger.Warn("book", bookFullName, "does not exist");
                // A missing book counts as nothing to remove, so this reports success.
                return true;
            }

            try
            {
                var bookId = BookCore.Util.Util.GetBookIdByBookName(bookFullName);

                AnnotInfoUtil.Instance.Load(Path.GetDirectoryName(bookFullName), "pc", username);

                AnnotInfoUtil.Instance.RemoveAnnotInfos(resIds.ToArray());
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                // False is returned only when loading or removing throws.
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// 导出的API
    /// </summary>
    public static class Library
    {
        public static void Init()
        {
            // A valid license key must be used if use the PDF SDK library.
            // Input a valid license key or code.
            ErrorCode error_code = foxit.common.Library.Initialize(Rostrum.BusinessContext.SecurContext.Getsn(), Rostrum.BusinessContext.SecurContext.Getkey());
            // Failure is shown to the user but not thrown, so the caller carries on. Error codes
            // not listed get only the generic message.
            if (error_code != ErrorCode.e_ErrSuccess)
            {
                string strError = "Fail to load Foxit PDF SDK library!";
                switch (error_code)
                {
                    case ErrorCode.e_ErrEmptyLicense:
                        strError += "\r\nError: Input license key or code is empty.";
                        break;
                    case ErrorCode.e_ErrInvalidLicense:
                        strError += "\r\nError: Input license key or code is invalid or inapplicable.";
                        break;
                    case ErrorCode.e_ErrExpiredLicense:
                        strError += "\r\nError: Expired license.";
                        break;
                }
                MessageBox.Show("PDF控件初始化失败：" + strError);
            }
        }

        public static void Release()
        {
            foxit.common.Library.Release();
        }
    }
}
