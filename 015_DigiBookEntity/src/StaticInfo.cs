/*
 * Static holders for the current book's chapter list and the login token, shared across the
 * process.
 */
using DigiBook.Entity.Book;
using System.Collections.Generic;

namespace DigiBook.Entity
{
    public class StaticInfo
    {
        public static List<CurrentBookChapterInfo> CurrentBookChapterInfos { get; set; }
        /// <summary>
        /// 教材柜登录后token，用于访问其它服务
        /// </summary>
        public static string Token { get; set; }
    }
}
