/*
 * Keeps the remembered logins in GlobalData.UserLogs and stores them in a log.log file under
 * gep.sdk\Users in the current path. Load reads the file, Base64-decodes it, deserializes an array
 * and decrypts each user name, password and token. Update changes or adds an entry and then calls
 * Save, which sorts the list, encrypts a JSON clone and writes it back Base64-encoded. Each method
 * catches its exceptions and logs them to the BookQueue logger instead of throwing.
 */
using Rostrum.Entity;
using DigiBook.Utils;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;

namespace DigiBook.LANTEVAN.Utils
{
    class AccountUtils
    {

        private static Logger logger = LogManager.GetLogger("BookQueue");

        private static string userLogPath = "gep.sdk\\Users";


        public static void Load()
        {
            try
            {
                string path = Path.Combine(GlobalData.GetCurrentPath(), userLogPath, "log.log");
                // With no saved file, Load returns before touching GlobalData.UserLogs, so any
                // list already in memory is kept.
                if (!File.Exists(path)) return;

                string userInfoJson = File.ReadAllText(path);
                string userInfoAscii = Base64.DecodeBase64(userInfoJson);
                var newValue = JsonUtils.Deserialize<LoginInfoModel[]>(userInfoAscii);
                // The existing list is emptied before the new data is checked, so a file holding a
                // null or empty array leaves UserLogs empty, not unchanged; an exception during
                // decryption below also leaves it empty.
                if (GlobalData.UserLogs != null)
                {
                    GlobalData.UserLogs.Clear();
                }
                if (newValue != null && newValue.Length > 0)
                {
                    List<LoginInfoModel> list = new List<LoginInfoModel>();
                    foreach (var info in newValue)
                    {
                        info.UserName = Encryption.Decrypt(info.UserName);
                        info.Password = Encryption.Decrypt(info.Password);
                        info.Token = Encryption.Decrypt(info.Token);
                        if (info.UserName != "")
                        {
                            list.Add(info);
                        }
                    }
                    list.Sort();
                    GlobalData.UserLogs = list;
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        // 更新登录用户
        public static void Update(string userName, string Password, string Token)
        {
            try
            {
                var dir = Path.Combine(GlobalData.GetCurrentPath(), userLogPath, "log.log");

                if (GlobalData.UserLogs != null && GlobalData.UserLogs.Count > 0)
                {
                    // Every stored password is blanked first, so after the update only the entry
                    // for userName keeps a password; the others keep just their name and token.
                    GlobalData.UserLogs.ForEach(info => info.Password = "");
                    // Matching is by exact, case-sensitive user name; when nothing matches, a new
                    // entry is appended.
                    var loginInfo = GlobalData.UserLogs.Find(user => user.UserName == userName);
                    if (loginInfo != null)
                    {
                        loginInfo.UpdateTime();
                        loginInfo.Token = Token;
                        loginInfo.Password = Password;
                    }
                    else
                    {
                        GlobalData.UserLogs.Add(new LoginInfoModel(userName, Password, Token));
                    }
                }
                else
                {
                    GlobalData.UserLogs = new List<LoginInfoModel>();
                    GlobalData.UserLogs.Add(new LoginInfoModel(userName, Password, Token));
                }
                // Save runs after both branches, so each update that gets this far is written to
                // disk straight away.
                Save();
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        public static void Save()
        {
            try
            {
                var dir = Path.Combine(GlobalData.GetCurrentPath(), userLogPath, "log.log");

                LoginInfoModel[] values = new LoginInfoModel[GlobalData.UserLogs.Count];
                GlobalData.UserLogs.Sort();
                // The list is cloned through JSON before encrypting, so the in-memory entries keep
                // plain text and only the copies in values are encrypted.
                JsonUtils.Clone(GlobalData.UserLogs).CopyTo(values);
                foreach (var value in values)
                {
                    value.UserName = Encryption.Encrypt(value.UserName);
                    value.Password = Encryption.Encrypt(value.Password);
                    value.Token = Encryption.Encrypt(value.Token);
                }
                var json = JsonUtils.Serialize(values);

                // An existing file is deleted and rewritten whole; the directory is checked and
                // created only when no file exists yet.
                if (File.Exists(dir))
                {
                    File.Delete(dir);
                }
                else if (!Directory.Exists(GetFileDir(dir)))
                {
                    Directory.CreateDirectory(GetFileDir(dir));
                }

                File.WriteAllText(dir, Base64.EncodeBase64(json));
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        /// <summary>
        /// Cuts the path at its last backslash, so a path ending in Users\log.log gives the part up
        /// to Users. A path with no backslash comes back unchanged, null gives null, and forward
        /// slashes are not treated as separators.
        /// </summary>
        public static string GetFileDir(string path)
        {
            if (path == null)
            {
                return null;
            }
            var index = path.LastIndexOf(@"\");
            if (index < 0)
            {
                return path;
            }
            return path.Remove(index);
        }
    }
}
