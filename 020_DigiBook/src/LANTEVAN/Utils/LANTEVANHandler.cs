/*
 * Signs a user into the partner reading service and checks whether a book page's chapter is
 * already in the local cache. Both login methods fetch a login result for an id. On success they
 * set the shared login flag and replace GlobalData.User with the returned user id, ticket and
 * authorize code. ChapterExist builds a new helper for each call, which finds the chapters whose
 * page range covers the page and then looks for each one's .ygb file under the user's book cache
 * directory.
 */
using DigiBook.Entity;
using DigiBook.Entitys;
using DigiBook.LANTEVAN.Entitys;
using DigiBook.Utils;
using NLog;
using lantevan.sdk.books;
using lantevan.sdk.reader;
using lantevan.sdk.sdkContext;
using System;
using System.Collections.Generic;
using System.IO;

namespace DigiBook.LANTEVAN.Utils
{
    class LANTEVANHandler
    {
        public static Logger logger = LogManager.GetLogger("LANTEVANHandler");
        /// <summary>
        /// Process-wide flag that IsLogin reads; either login method sets it to true once a login
        /// result with a DataMap arrives.
        /// </summary>
        private static bool is_login = false;

        public static bool IsLogin()
        {
            return is_login;
        }

        /// <summary>
        /// Returns false for a null name or password, a nonzero account-service result, a missing
        /// login result or DataMap, or any exception (which is logged); GlobalData.User is left
        /// unchanged in those cases.
        /// </summary>
        public static bool Login(string name, string password)
        {
            if (name == null || password == null) return false;
            try
            {
                // The partner login takes only the user id, so the password is checked with the
                // account service first.
                if (Util.Http.HttpEngine.UuasApi.Login(name, password, out _, out _) != 0) return false;
                // The login name is also the id sent in the login-result request.
                var result = HttpUtils.GetNewLoginResult(name);
                if (result != null && result.DataMap != null)
                {
                    is_login = true;
                    GlobalData.User = new UserModel()
                    {
                        UserId = result.DataMap.UserId,
                        Ticket = result.DataMap.Ticket,
                        Code = result.DataMap.AuthorizeCode,
                        UserName = name,
                        Password = password,
                    };
                    return true;
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
            return false;
        }

        /// <summary>
        /// Unlike Login, this makes no password check: the person id alone fetches the login
        /// result, and UserName comes from the returned user id, not the input.
        /// </summary>
        public static bool LoginByProvincePId(string personId)
        {
            if (string.IsNullOrEmpty(personId)) return false;
            try
            {
                var result = HttpUtils.GetNewLoginResult(personId);
                if (result != null && result.DataMap != null)
                {
                    logger.Log(LogLevel.Debug, "获取人教登录信息成功！");
                    is_login = true;
                    GlobalData.User = new UserModel()
                    {
                        UserId = result.DataMap.UserId,
                        Ticket = result.DataMap.Ticket,
                        Code = result.DataMap.AuthorizeCode,
                        UserName = result.DataMap.UserId,
                        Password = "123456",
                    };
                    return true;
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }

            return false;
        }

        public static bool ChapterExist(BookStoreItem book, int page)
        {
            // The helper is rebuilt on every call, so its resolved path is recomputed each time;
            // only the static chapter table outlives it.
            BookChapterHelper cacheChapterHelper = new BookChapterHelper(book.Uuid, book.IssueVersion);
            return cacheChapterHelper.Exist(page);
        }

        class BookChapterHelper
        {
            /// <summary>
            /// Shared by all helpers and keyed by book id only, so different versions of one book
            /// map to the same entry.
            /// </summary>
            private static Dictionary<string, AlbumChapter[]> ChapterInfosCache;

            public BookChapterHelper(string BookId, string Version)
            {
                this.BookId = BookId;
                this.Version = Version;
                if (ChapterInfosCache == null)
                {
                    ChapterInfosCache = new Dictionary<string, AlbumChapter[]>();
                }
            }

            public string BookId { get; set; }
            public string Version { get; set; }

            /// <summary>
            /// Page ranges are inclusive at both ends. With chapters 1-10 and 11-20, page 15 tests
            /// only the second chapter's file. If ranges overlap, each covering chapter is tried in
            /// order until one file is found. A null chapter list yields false.
            /// </summary>
            public bool Exist(int Page)
            {
                var chapters = GetChapterInfos();
                if (chapters != null)
                {
                    for (var i = 0; i < chapters.Length; ++i)
                    {
                        if (chapters[i].StartPage <= Page && chapters[i].EndPage >= Page)
                        {
                            if (IsExist(chapters[i].Id))
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }

            private bool IsExist(string uuid)
            {
                // An empty string marks the path as not yet resolved; it is built from the cache
                // directory, book id and version once per helper.
                if (filePath == "")
                {
                    filePath = Path.Combine(GlobalData.UserBookCacheDir, BookId, Version);
                }
                var path = Path.Combine(filePath, uuid + ".ygb");

                if (File.Exists(path))
                {
                    return true;
                }

                return false;
            }

            string filePath = "";

            private AlbumChapter[] GetChapterInfos()
            {
                AlbumChapter[] result = null;

                if (ChapterInfosCache.ContainsKey(BookId))
                {
                    result = ChapterInfosCache[BookId];
                }
                // A missing or empty table entry triggers a request for the chapter list.
                if (result == null || result.Length == 0)
                {
                    string chaptersString = HttpReq.FetchAlbumChapter(BookId);
                    var response = Newtonsoft.Json.JsonConvert.DeserializeObject<AlbumChapterResp>(chaptersString);
                    // A non-200 code, a null body or an empty chapter list returns null, which
                    // Exist treats as no cached page.
                    if (response == null || response.Code != 200)
                    {
                        return null;
                    }
                    else if (response.Body == null || response.Body.AlbumChapters == null || response.Body.AlbumChapters.Length == 0)
                    {
                        return null;
                    }
                    result = response.Body.AlbumChapters;
                }
                return result;
            }
        }
    }
}
