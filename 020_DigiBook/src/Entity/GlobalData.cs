using System.Collections.Generic;
using DigiBook.Bussiness;
using DigiBook.LANTEVAN.Entitys;

namespace DigiBook.Entity
{
    /// <summary>
    /// Session state of the SDK: the signed-in user, the partner-publisher login and the book folders.
    /// </summary>
    public static class GlobalData
    {
        /// <summary>
        /// 当前登录用户
        /// </summary>
        public static UserInfo CurrentUser { get; set; }

        /// <summary>
        /// 人教登录信息（authorize code, user id, ticket）
        /// </summary>
        public static UserModel User { get; set; }

        /// <summary>
        /// 用户类型等详细信息
        /// </summary>
        public static UserDetailInfo UserInfo { get; set; }

        public static bool IsOffline { get; set; } = true;

        /// <summary>
        /// 书的本地缓存目录
        /// </summary>
        public static string UserBookCacheDir => DigiContext.BookDownloadDir;

        public static string EduToken { get; set; }

        /// <summary>
        /// 书架上的书（书的 Uuid），BookQueue 在上面记下载进度
        /// </summary>
        public static Dictionary<string, BookStoreItem> LocalBooks { get; } = new Dictionary<string, BookStoreItem>();

        /// <summary>
        /// 设置书下载目录
        /// </summary>
        public static void SetBookDownloadPath(string path)
        {
            DigiContext.BookDownloadDir = path;
        }

        /// <summary>
        /// 退出登录时清除用户数据
        /// </summary>
        public static void ClearData()
        {
            CurrentUser = null;
            User = null;
            UserInfo = null;
            EduToken = null;
            IsOffline = true;
        }
    }
}
