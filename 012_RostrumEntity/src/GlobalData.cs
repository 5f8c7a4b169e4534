/*
 * Holds process-wide state in static members: the logged-in user, saved logins, online messages,
 * authorization flags and user settings, all reachable without an instance.
 */
using System;
using System.Collections.Generic;

namespace Rostrum.Entity
{
    public class GlobalData
    {
        /// <summary>
        /// 登录信息
        /// </summary>
        public static Account User { get; set; } = new Account();

        public static List<LoginInfoModel> UserLogs { get; set; }

        public static OnlineMessageList OnlineMsg { get; set; }

        public static bool IsLoginWindow = true;

        /// <summary>
        /// 授权许可
        /// </summary>
        public static bool HWAuthorize = false;

        /// <summary>
        /// Seed授权许可
        /// </summary>
        public static bool isLikeSeed = false;

        public static bool IseedAuthorize = false;

        /// <summary>
        /// 课程同看IP列表,如果传入IP地址则使用传入IP地址
        /// </summary>
        public static List<string> Prlist = new List<string>();

        public static bool IsShuttingDown = false;

        /// <summary>
        /// 当前用户的配置
        /// </summary>
        public static UserSettings CurrentUserSettings { get; set; }

        public static string AuthorizeData;

        /// <summary>
        /// UserID starts as null, as Hwnd does.
        /// </summary>
        public static string UserID = null;

        /// <summary>
        /// 用户句柄
        /// </summary>
        public static string Hwnd = null;
        public static string GetCurrentPath()
        {
           // Returns the application base directory of the current app domain.
           return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// The three AI preparation members start in the off state: not shown, no URL, not open.
        /// </summary>
        public static bool isAIpreparationShow = false;
        public static string AIpreparationURL= null;
        public static bool IsOpenAIpreparation = false;
    }

}
