/*
 * Holds the signed-in user in one static property that any code in the process can read or
 * replace.
 */
using DigiBook.Entity;

namespace DigiBook.Utils
{
    public static class RestManager
    {
        /// <summary>
        /// 账号密码登录的用户
        /// </summary>
        public static UserInfo User { get; set; }
    }
}
