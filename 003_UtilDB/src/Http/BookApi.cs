/*
 * Wraps the server's book, chapter, resource, terminal and share endpoints as static calls on
 * HttpEngine. Each method builds its URL, often with Query adding name and value pairs, and passes
 * the method, body, auth choice and output to Send. Send returns success and fills the typed data
 * and msg. The two filter calls skip typing and return the reply as JSON text, and the terminal
 * calls send an explicit token instead of the usual auth header.
 */
using System.Collections.Generic;
using DigiBook.Entity.Book;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rostrum.BusinessContext;
using Util.DB.Entity;
using Util.Http.EndPoints;

namespace Util.Http
{
    public static partial class HttpEngine
    {
        /// <summary>
        /// Books, filters, copyright, the resource center, and terminal verification.
        /// </summary>
        public static class BookApi
        {
            public static bool Find(string uuid, out Book book, out string msg)
            {
                // The uuid travels in the query string of a GET, and no body is sent.
                return Send("GET", Query(ApiUrl.BookFind, "uuid", uuid), null, REQUIRE_AUTH_HEADER, out book, out msg);
            }

            public static bool ListByIds(List<string> ids, out List<Book> books, out string msg)
            {
                // A POST with the id list itself as the body.
                return Send("POST", ApiUrl.BookListByIds, ids, REQUIRE_AUTH_HEADER, out books, out msg);
            }

            public static bool GetTextbookRecommend(out List<Book> books, out string err)
            {
                return Send("GET", ApiUrl.BookRecommend, null, REQUIRE_AUTH_HEADER, out books, out err);
            }

            /// <summary>
            /// The grade/class/subject filter as the reply's JSON text (the caller parses it).
            /// </summary>
            public static bool BookrackFiltrates(out string json)
            {
                // Returns true only when the reply's code is the success code, as decided in
                // SendRaw.
                return SendRaw(BusinessUrl.BookrackFiltratesfind, out json);
            }

            /// <summary>
            /// The publisher list as the reply's JSON text.
            /// </summary>
            public static bool BookPressFiltrates(out string json)
            {
                return SendRaw(BusinessUrl.PressListUrl, out json);
            }

            /// <summary>
            /// Shared by both filter calls: json is the whole reply serialised back to text, not
            /// just its data. It can be filled even when false is returned because the code was not
            /// the success code, and the error message is discarded.
            /// </summary>
            private static bool SendRaw(string url, out string json)
            {
                string msg;
                var r = SendResult<JToken>("GET", url, null, REQUIRE_AUTH_HEADER, out msg);
                // A null reply gives a null json and a false return.
                json = r == null ? null : JsonConvert.SerializeObject(r);
                return r != null && r.Code == SUCCESS_CODE;
            }

            /// <summary>
            /// The copyright notice: its title in title and its text in msg.
            /// </summary>
            public static bool GetCopyrigh(out string title, out string msg)
            {
                JObject data;
                bool ok = Send("GET", ApiUrl.BookCopyright, null, REQUIRE_AUTH_HEADER, out data, out msg);
                // title is read even on failure, so it is null when no data came back.
                title = (string)data?["title"];
                // msg is replaced by the notice text only on success; on failure it keeps Send's
                // error.
                if (ok)
                    msg = (string)data?["content"];
                return ok;
            }

            public static bool GetResourceFiletype(out List<FileTypeModel> types, out string msg)
            {
                return Send("GET", ApiUrl.ResourceFiletype, null, REQUIRE_AUTH_HEADER, out types, out msg);
            }

            /// <summary>
            /// The resource label of a chapter (the key of its recommended resources).
            /// </summary>
            public static bool GetLabel(string chapterId, out string label, out string msg)
            {
                // The label comes back as the reply's data, typed as a string.
                return Send("GET", Query(ApiUrl.ResourceLabel, "chapterId", chapterId), null, REQUIRE_AUTH_HEADER, out label, out msg);
            }

            /// <summary>
            /// One page of the user's own resources in folder parentId ("" or null: the root).
            /// </summary>
            public static bool GetUserResource(int pageNo, int pageSize, string search, int type, int? fileType, string parentId, out PageResult<MyResourceFile> page, out string msg)
            {
                // Each argument becomes a query pair in this order; fileType is an int?, so
                // callers may pass no value.
                string url = Query(ApiUrl.ResourceUser, "pageNo", pageNo, "pageSize", pageSize, "search", search, "type", type, "fileType", fileType, "parentId", parentId);
                return Send("GET", url, null, REQUIRE_AUTH_HEADER, out page, out msg);
            }

            public static bool GetRecommendResource(string bookId, string label, int pageNo, int pageSize, string search, string fileType, out PageResult<MyResourceFile> page, out string msg)
            {
                // Unlike in GetUserResource, fileType here is a string and there is no type or
                // parentId pair.
                string url = Query(ApiUrl.ResourceRecommend, "bookId", bookId, "label", label, "pageNo", pageNo, "pageSize", pageSize, "search", search, "fileType", fileType);
                return Send("GET", url, null, REQUIRE_AUTH_HEADER, out page, out msg);
            }

            /// <summary>
            /// Terminal authorisation, step 1 (licence check of this terminal).
            /// </summary>
            public static bool VerifyInit(int sn, string token, out string msg)
            {
                object data;
                // Sends IGNORE_AUTH_HEADER and passes the token explicitly instead of the usual
                // auth header. The body is an object with a single sn field, and the reply data is
                // dropped, so only success and msg come back.
                return Send("POST", ApiUrl.TerminalVerifyInit, new { sn }, IGNORE_AUTH_HEADER, out data, out msg, token);
            }

            /// <summary>
            /// Terminal authorisation, step 2, with the authorisation code.
            /// </summary>
            public static bool Verify(int sn, string authCode, string token, out string msg)
            {
                object data;
                // The same as VerifyInit, with authCode added to the body.
                return Send("POST", ApiUrl.TerminalVerify, new { sn, authCode }, IGNORE_AUTH_HEADER, out data, out msg, token);
            }
        }

        public static class ChapterApi
        {
            public static bool ListByBook(string bookId, out List<Chapter> chapters, out string msg)
            {
                // Returns the same Chapter type that ChapterDao stores, so the list can be handed
                // to ChapterDao.Inserts.
                return Send("GET", Query(ApiUrl.ChapterList, "bookId", bookId), null, REQUIRE_AUTH_HEADER, out chapters, out msg);
            }
        }

        /// <summary>
        /// Resources the user shared from books.
        /// </summary>
        public static class BookShareApi
        {
            public static bool ListClean(out List<Entity.BookShare.ShareCleanItem> items, out string err)
            {
                return Send("GET", ApiUrl.ShareCleanList, null, REQUIRE_AUTH_HEADER, out items, out err);
            }

            public static bool Delete(string bookId)
            {
                object data;
                string msg;
                // The bookId goes in the query string of a POST with no body; data and msg are
                // dropped, so callers learn only success or failure.
                return Send("POST", Query(ApiUrl.ShareDelete, "bookId", bookId), null, REQUIRE_AUTH_HEADER, out data, out msg);
            }
        }
    }
}
