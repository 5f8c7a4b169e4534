/*
 * Keeps every user's settings as one JSON list in Users/UserSettings.json, under the folder given
 * by GlobalData.GetCurrentPath(). Each load reads and parses the whole file again. LoadSetting
 * picks one user's entry or builds a default one. MakeSetting loads the list, adds or replaces the
 * entry for a user ID, and then rewrites the whole file through Save. Errors are logged and turned
 * into null, a default object or false instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Rostrum.Entity;

namespace Rostrum.Util
{
    public class UserSettingHelper
    {
        #region 引用
        private NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        #endregion

        #region 单例模式
        private static UserSettingHelper instance;
        /// <summary>
        /// Creates the instance on the first read and returns that same object afterwards;
        /// MakeSetting also uses it as its lock object.
        /// </summary>
        public static UserSettingHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new UserSettingHelper();
                }
                return instance;

            }
        }

        #endregion

        #region 构造

        #endregion

        #region 函数

        /// <summary>
        /// Returns null when the file is missing and also when reading or parsing fails, so a
        /// caller can't tell these cases apart.
        /// </summary>
        public List<UserSettings> LoadAllSetting()
        {
            try
            {
                string currentPath = GlobalData.GetCurrentPath();
                string userSettingsFile = Path.Combine(currentPath, "Users", "UserSettings.json");
                if (!File.Exists(userSettingsFile))
                {
                    return null;
                }
                return JsonConvert.DeserializeObject<List<UserSettings>>(File.ReadAllText(userSettingsFile));
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Never returns null: a missing file or an unknown ID gives a new entry with that ID and
        /// empty Settings, while an exception gives an entry whose UserID is left unset.
        /// </summary>
        public UserSettings LoadSetting(string userID)
        {
            try
            {
                string currentPath = GlobalData.GetCurrentPath();
                string userSettingsFile = Path.Combine(currentPath, "Users", "UserSettings.json");
                if (!File.Exists(userSettingsFile))
                {
                    return new UserSettings() { UserID = userID, Setting = new Settings() };
                }
                // Find takes the first entry with a matching ID, so later duplicates in the file
                // are ignored.
                UserSettings uR = JsonConvert.DeserializeObject<List<UserSettings>>(File.ReadAllText(userSettingsFile)).Find(s => s.UserID == userID);
                if (uR == null)
                {
                    uR = new UserSettings();
                    uR.UserID = userID;
                    uR.Setting = new Settings();
                }
                return uR;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return new UserSettings() { Setting = new Settings() };
            }
        }

        public bool MakeSetting(string userid, Settings value, bool isSave = true)
        {
            try
            {
                // Makes concurrent MakeSetting calls in this process run one at a time, so two
                // updates can't both read the old list and overwrite each other.
                lock (Instance)
                {
                    List<UserSettings> UserSettings = LoadAllSetting();
                    string userSettingsFile = Path.Combine(GlobalData.GetCurrentPath(), "Users", "UserSettings.json");
                    // A null result may mean the file failed to parse; reading it again then
                    // throws, so MakeSetting returns false instead of overwriting the file with a
                    // one-user list.
                    if (UserSettings == null && File.Exists(userSettingsFile))
                    {
                        UserSettings = JsonConvert.DeserializeObject<List<UserSettings>>(File.ReadAllText(userSettingsFile));
                    }
                    // Null here means either no file or a file holding no list, and in both
                    // cases the saved file will hold only this one user.
                    if (UserSettings == null)
                    {
                        UserSettings = new List<UserSettings>() { new UserSettings() { UserID = userid, Setting = value } };
                    }
                    else
                    {
                        if (!UserSettings.Any(s => s.UserID == userid))
                        {
                            UserSettings.Add(new UserSettings() { UserID = userid, Setting = value });
                        }
                        else
                        {
                            // Only the first matching entry is updated, and the other entries keep
                            // their order.
                            UserSettings.Find(s => s.UserID == userid).Setting = value;
                        }
                    }

                    // Save catches and logs its own errors, so true is still returned if the write
                    // fails.
                    Save(UserSettings);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }

        }

        public void Save(List<UserSettings> uR)
        {
            try
            {
                string currentPath = GlobalData.GetCurrentPath();
                string userSettingFile = Path.Combine(currentPath, "Users", "UserSettings.json");
                string content = JsonConvert.SerializeObject(uR);
                if (File.Exists(userSettingFile))
                {
                    File.Delete(userSettingFile);
                }
                // File.WriteAllText does not create folders, so the Users folder must already
                // exist.
                File.WriteAllText(userSettingFile, content);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        #endregion


    }
}
