/*
 * Keeps the remembered login accounts in GlobalData.UserLogs in step with the file Users/log.log
 * under GlobalData.GetCurrentPath(). Load reads that file, Base64-decodes it, deserializes a
 * LoginInfoModel array and runs each user name, password and token through DecodeAES with
 * SecurContext's key and IV. Update moves or adds the account that just logged in, sets
 * GlobalData.User.IsNewLogin, then calls Save. Save and Delete rewrite the whole file, applying
 * Load's steps in reverse. Load, Update, Save and Delete log any exception instead of throwing it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NLog;
using Student.Entity;
using Rostrum.BusinessContext;

namespace Student
{
    public class AccountUtils
    {
        private static readonly Logger logger = LogManager.GetLogger("AccountUtils");

        public static void Load()
        {
            try
            {
                string jsonPath = Path.Combine(GlobalData.GetCurrentPath(), "Users", "log.log");
                // With no file, UserLogs is left as it was rather than cleared.
                if (!File.Exists(jsonPath)) return;

                string jsonString = File.ReadAllText(jsonPath);
                jsonString = DigiBook.Utils.Base64.DecodeBase64(jsonString);
                var infoArray = JsonUtils.Deserialize<LoginInfoModel[]>(jsonString);

                // The list is cleared only after the file has been read and parsed, so a parse
                // failure keeps the old entries; a null or empty array leaves the list empty, not
                // null.
                if (GlobalData.UserLogs != null)
                {
                    GlobalData.UserLogs.Clear();
                }
                if (infoArray != null && infoArray.Length > 0)
                {
                    var list = new List<LoginInfoModel>();
                    foreach (LoginInfoModel account in infoArray)
                    {
                        account.UserName = global::Util.Encryption.DecodeAES(account.UserName, SecurContext.GetAccAesKey(),
                            SecurContext.GetAccAesIV());
                        account.Password = global::Util.Encryption.DecodeAES(account.Password, SecurContext.GetAccAesKey(),
                            SecurContext.GetAccAesIV());
                        account.Token = global::Util.Encryption.DecodeAES(account.Token, SecurContext.GetAccAesKey(),
                            SecurContext.GetAccAesIV());
                        // Entries whose decoded user name is empty are dropped.
                        if (account.UserName != "")
                        {
                            list.Add(account);
                        }
                    }
                    // This replaces the cleared list with a new list object.
                    GlobalData.UserLogs = list;
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        public static void Update(string userName, string Password, string Token)
        {
            try
            {
                // A null or empty user name returns without changing the list or the file.
                if (string.IsNullOrEmpty(userName)) return;
                string jsonPath = Path.Combine(GlobalData.GetCurrentPath(), "Users", "log.log");
                if (GlobalData.UserLogs != null && GlobalData.UserLogs.Count > 0)
                {
                    // Matching is by exact, case-sensitive user name, and the first match wins.
                    var targetAccount = GlobalData.UserLogs.Find((LoginInfoModel user) => { return user.UserName == userName; });

                    //如果登录账户在登录列表中，将登录账户调整到列表首位，同时更新时间和密码, 否则将登录账户添加到列表
                    if (targetAccount != null)
                    {
                        if (GlobalData.UserLogs.Count > 1)
                        {
                            //将修改的账户调整到列表首位
                            int targetIndex = GlobalData.UserLogs.FindIndex((LoginInfoModel user) => { return user.UserName == userName; });
                            // This is a swap, not a shift: with [A, B, C] and C logging in, the
                            // list becomes [C, B, A], and A lands in C's old slot.
                            if (targetIndex > 0)//最后登录的帐号在第二个及以上，则最近登录的调整到列表的顶端
                            {
                                //交换位置
                                LoginInfoModel firstAccount = GlobalData.UserLogs[0];
                                LoginInfoModel lastUpdateAccount = GlobalData.UserLogs[targetIndex];
                                GlobalData.UserLogs[targetIndex] = firstAccount;
                                GlobalData.UserLogs[0] = lastUpdateAccount;
                            }
                        }
                        //更新时间，密码和Token
                        targetAccount.UpdateTime();
                        targetAccount.Token = Token;
                        targetAccount.Password = Password;
                        // GlobalData.User must already be set here; if it is null, the exception
                        // is logged and Save is never reached.
                        GlobalData.User.IsNewLogin = false;
                    }
                    else
                    {
                        // A new account goes to the end of the list, not the front.
                        GlobalData.UserLogs.Add(new LoginInfoModel(userName, Password, Token));
                        GlobalData.User.IsNewLogin = true;
                    }
                }
                else//创建登录列表
                {
                    GlobalData.UserLogs = new List<LoginInfoModel>();
                    GlobalData.UserLogs.Add(new LoginInfoModel(userName, Password, Token));
                    GlobalData.User.IsNewLogin = true;
                }
                // Save runs on every path that gets past the empty-name check.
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
                string jsonPath = Path.Combine(GlobalData.GetCurrentPath(), "Users", "log.log");
                string jsonString; //序列化之后的json字符串
                //编码 
                LoginInfoModel[] infoArray = new LoginInfoModel[GlobalData.UserLogs.Count];
                // Because the copy goes through JSON, only members that Newtonsoft serializes
                // reach the file.
                JsonUtils.Clone(GlobalData.UserLogs).CopyTo(infoArray);//深拷贝一份， 编码后不影响缓存
                foreach (LoginInfoModel user in infoArray)
                {
                    user.UserName = global::Util.Encryption.EncodeAES(user.UserName, SecurContext.GetAccAesKey(), SecurContext.GetAccAesIV());
                    user.Password = global::Util.Encryption.EncodeAES(user.Password, SecurContext.GetAccAesKey(), SecurContext.GetAccAesIV());
                    user.Token = global::Util.Encryption.EncodeAES(user.Token, SecurContext.GetAccAesKey(), SecurContext.GetAccAesIV());
                }
                jsonString = JsonUtils.Serialize(infoArray);

                // The directory is created only when the file is missing; an existing file is
                // deleted and then written again from scratch.
                if (File.Exists(jsonPath))
                {
                    File.Delete(jsonPath);
                }
                else
                {
                    if (!Directory.Exists(GetFileDir(jsonPath)))
                    {
                        Directory.CreateDirectory(GetFileDir(jsonPath));
                    }
                }

                // The file holds Base64 of JSON with encoded fields, which is the exact reverse of
                // the order Load uses.
                File.WriteAllText(jsonPath, DigiBook.Utils.Base64.EncodeBase64(jsonString));
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        public static void Delete(LoginInfoModel user)
        {
            try
            {
                // List.Remove drops the first element that equals user; if nothing matches, the
                // list stays the same but the file is still rewritten.
                GlobalData.UserLogs.Remove(user);
                Save();
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }


        public static string GetFileDir(string path)
        {
            if (path == null)
            {
                return null;
            }

            // The split is only on a backslash: for "a\\Users\\log.log" it returns "a\\Users".
            int lastIndex = path.LastIndexOf("\\");
            if (lastIndex < 0)
            {
                // A path with no backslash comes back unchanged.
                return path;
            }

            return path.Remove(lastIndex);
        }
    }
}
