/*
 * Holds process-wide session state: the logged-in account, a book dictionary created on first
 * access, and the book download folder. The static constructor installs ReadyToRequest as the HTTP
 * engine's pre-request hook. From the first time DigiContext is touched, requests given to that
 * hook get an agent header and, depending on their tag, the current user's token. Asem stamps
 * tracking records with the user id and the current role.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using Newtonsoft.Json;
using Entity = DigiBook.Entity;
using System;
using NLog;

namespace DigiBook.Bussiness
{
    public class DigiContext
    {
        private static Logger logger = LogManager.GetLogger(typeof(DigiContext).FullName);

        static Dictionary<string, Util.DB.Entity.Book> myBookDic = null;
        public static Dictionary<string, Util.DB.Entity.Book> MyBookDic
        {
            get
            {
                // Created on first read, so callers never receive null and can add to it directly.
                if (myBookDic == null)
                {
                    myBookDic = new Dictionary<string, Util.DB.Entity.Book>();
                }
                return myBookDic;
            }
        }

        private static string bookDownloadDir = "";
        /// <summary>
        /// 获取或设置书下载目录
        /// </summary>
        public static string BookDownloadDir
        {
            get
            {
                return bookDownloadDir;
            }
            set
            {
                var dir = value;
                // A folder that does not exist is created; if creation throws, the setting falls
                // back to an empty string instead of keeping an unusable path.
                if (!string.IsNullOrEmpty(dir))
                {
                    if (!Directory.Exists(dir))
                    {
                        //不存在则自动创建
                        try
                        {
                            Directory.CreateDirectory(dir);
                        }
                        catch
                        {
                            dir = "";
                        }
                    }
                }
                // Separators are normalised and any trailing slash is dropped, so "C:\Books\" is
                // stored as "C:/Books". Callers join file names with "/".
                dir = dir.Replace('\\', '/').TrimEnd('/');
                bookDownloadDir = dir;
            }
        }

        static DigiContext()
        {
            // Runs once before the first static member is used; after that the HTTP engine calls
            // ReadyToRequest before sending.
            Util.Http.HttpEngine.ReadyToRequest = ReadyToRequest;
        }
        /// <summary>
        /// 登陆用户
        /// </summary>
        public static Util.Http.Entity.Account CurrentUser { get; set; }

        /// <summary>
        /// HTTP请求准备（签名加密等）
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        public static bool ReadyToRequest(string tag, HttpWebRequest request)
        {
            // The header is written only when it is missing or empty; Remove comes first so an
            // empty existing entry is replaced, not duplicated.
            if (string.IsNullOrEmpty(request.Headers["Analyse-Agent"]))
            {
                request.Headers.Remove("Analyse-Agent");
                request.Headers.Add("Analyse-Agent", JsonConvert.SerializeObject(Util.SystemHelper.Agent));
            }
            // An empty tag counts as requiring authentication. Without a logged-in user the method
            // logs an error and returns false instead of sending the request unauthenticated.
            if (string.IsNullOrEmpty(tag) || tag == "REQUIRE_AUTH_HEADER")
            {
                if (CurrentUser == null)
                {
                    logger.Error("the current user of digicontext is null");
                    return false;
                }
                request.Headers.Add("token", CurrentUser.Token);
                return true;
            }
            else if (tag == "IGNORE_AUTH_HEADER")
            {
                return true;
            }
            return true;
        }
        public void Asem<T>(T param) where T : Entity.DataTrack.RecTimeBase
        {
            // Requires CurrentUser to be set. The role is the first entry in UserAuths whose
            // IsCurrentRole is true.
            param.UserId = CurrentUser.Uuid;
            param.UserRole = CurrentUser.UserAuths.Find(ua => ua.IsCurrentRole).RoleId;
        }
    }
}
