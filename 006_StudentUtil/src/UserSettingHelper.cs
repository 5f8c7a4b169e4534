/*
 * Stores each user's settings as one JSON array in Users/UserSettings.json, under the folder
 * returned by GlobalData.GetCurrentPath(). Each read parses the whole file again and each save
 * rewrites the whole list, so nothing is cached apart from the shared instance and its logger.
 * MakeSetting loads the list, adds or replaces the entry for one user ID and then passes the full
 * list to Save. Errors are logged and come back as null or false instead of being thrown.
 */
using Newtonsoft.Json;
using NLog;
using Student.Entity;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Student.Util
{
    /// <summary>
    /// 设置
    /// </summary>
    public class UserSettingHelper
    {



        /// <summary>
        /// 获得所有的设置
        /// </summary>
        /// <returns>所有的设置</returns>
        public List<Entity.UserSettings> LoadAllSetting()
        {
            try
            {
                string SettingPath = Path.Combine(GlobalData.GetCurrentPath(), "Users", "UserSettings.json");
                if (!File.Exists(SettingPath))
                {
                    // A missing file gives the same null as a read or parse error, so callers
                    // cannot tell having no settings apart from a failure.
                    return null;
                }
                return JsonConvert.DeserializeObject<List<Entity.UserSettings>>(File.ReadAllText(SettingPath));
            }
            catch (Exception ee)
            {
                logger.Error(ee);
                return null;
            }
        }
        /// <summary>
        /// 获得指定用户的设置
        /// </summary>
        /// <param name="UserID">用户ID</param>
        /// <returns>设置实例</returns>
        public Entity.UserSettings LoadSetting(string UserID)
        {
            try
            {
                string SettingPath = Path.Combine(GlobalData.GetCurrentPath(), "Users", "UserSettings.json");
                if (!File.Exists(SettingPath))
                {
                    return null;
                }
                // Find returns the first entry whose UserID equals the argument, or null when no
                // user matches; any exception along the way also ends as null after logging.
                return JsonConvert.DeserializeObject<List<Entity.UserSettings>>(File.ReadAllText(SettingPath)).Find(s => s.UserID == UserID);
            }
            catch (Exception ee)
            {
                logger.Error(ee);
                return null;
            }
        }
        /// <summary>
        /// 设置设置
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <param name="value">设置值</param>
        /// <param name="isSave">是否立即保存</param>
        /// <returns>是否成功</returns>
        public bool MakeSetting(string userid, Entity.Settings value, bool isSave = true)
        {
            try
            {
                var settings = LoadAllSetting();
                // Null with no file or an empty one means the list is rebuilt holding only
                // this user; a file that has content but cannot be read is left untouched.
                string SettingPath = Path.Combine(GlobalData.GetCurrentPath(), "Users", "UserSettings.json");
                if (settings == null && File.Exists(SettingPath) && File.ReadAllText(SettingPath).Trim().Length > 0)
                    return false;
                if (settings == null)
                {
                    settings = new List<UserSettings>()
                    {
                        new UserSettings()
                        {
                            UserID = userid,
                            Setting = value
                        }
                    };
                }
                else if (!settings.Any(s => s.UserID == userid))
                {
                    // A new user is appended at the end, so existing entries keep their order in
                    // the file.
                    settings.Add(new UserSettings()
                    {
                        UserID = userid,
                        Setting = value
                    });
                }
                else
                {
                    // Only the first entry with this ID is replaced, which is the same entry that
                    // LoadSetting returns.
                    settings.Find(s => s.UserID == userid).Setting = value;
                }
                // The list was freshly loaded inside this call, so with isSave false the change
                // lives only in this local list and is gone once the method returns.
                if (isSave)
                    Save(settings);
                // True means the list was updated; Save logs its own write errors and does not
                // report them back here.
                return true;
            }
            catch (Exception ee)
            {
                logger.Error(ee);
                return false;
            }
        }

        /// <summary>
        /// 保存所有用户的设置
        /// </summary>
        /// <param name="uR">设置集合</param>
        public void Save(List<UserSettings> uR)
        {
            try
            {
                string SettingPath = Path.Combine(GlobalData.GetCurrentPath(), "Users", "UserSettings.json");
                // The full list is serialized, so the file always holds every user and not only
                // the one just changed.
                string content = JsonConvert.SerializeObject(uR);
                if (File.Exists(SettingPath))
                {
                    // The old file is removed before the new text is written, so the file is
                    // replaced as a whole.
                    File.Delete(SettingPath);
                }
                File.WriteAllText(SettingPath, content);
            }
            catch (Exception ee)
            {
                logger.Error(ee);
                return;
            }
        }

        /// <summary>
        /// 静态实例
        /// </summary>
        private static UserSettingHelper instance;
        /// <summary>
        /// 获得静态实例
        /// </summary>
        public static UserSettingHelper Instance
        {
            get
            {
                // The instance is created on first access and the same one is reused after that.
                if (instance == null)
                    instance = new UserSettingHelper();
                return instance;
            }
        }
        /// <summary>
        /// Used by every catch block above, so errors are logged and not thrown.
        /// </summary>
        private Logger logger = LogManager.GetCurrentClassLogger();
    }
}
