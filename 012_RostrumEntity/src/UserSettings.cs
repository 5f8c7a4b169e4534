/*
 * Stores per-user client settings keyed by UserID, holding display flags and a dictionary of web
 * storage values.
 */
using System.Collections.Generic;

namespace Rostrum.Entity
{
    public class UserSettings
    {
        public string UserID;

        public Settings Setting;
    }

    public class Settings
    {
        /// <summary>
        /// 不再显示广告位--切换帐号重置
        /// </summary>
        public bool NeverShowAD;


        /// <summary>
        /// 不再弹出课程是否被暂停的窗口--切换帐号重置
        /// </summary>
        public bool ShowNewBanner = false;


        public bool ShowNewBanner_Task = true;

        /// <summary>
        /// Starts empty, so values can be added without a null check.
        /// </summary>
        public Dictionary<string, object> DicWebStorage = new Dictionary<string, object>();

    }
}
