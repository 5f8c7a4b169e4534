/*
 * Logs in to the teaching service by posting a signed personId to the URL from the
 * eduClient_login_url setting. On success it stores the returned token in GlobalData.EduToken; on
 * failure it returns false with a message in err.
 */
using System;
using System.Collections.Generic;
using DigiBook.LANTEVAN.Utils;
using System.Configuration;
using DigiBook.Entity;
using Newtonsoft.Json;
using Util;
using NLog;

namespace DigiBook.Utils
{
    public class EduRequest
    {
        static NLog.Logger logger = NLog.LogManager.GetLogger("DigiBook.Utils");
        public static bool EduLogin(string personID, out string err)
        {
            try
            {
                err = string.Empty;
                string url = ConfigurationManager.AppSettings["eduClient_login_url"];
                Dictionary<string, string> paramsDic = new Dictionary<string, string>();
                // The current timestamp serves as the ticket and also feeds the signature, so the
                // signed value follows the clock.
                string ticket = DateTimeUtil.GetCurrentTimestamp().ToString();
                string activationId = ConfigurationManager.AppSettings["activationId"];
                paramsDic.Add("ticket", ticket);
                paramsDic.Add("personId", personID);
                // singature is MD5Encode of MD5Encode(ticket) followed by personID and
                // activationId, upper-cased.
                paramsDic.Add("singature", Util.Encryption.MD5Encode(Util.Encryption.MD5Encode(ticket, false) + personID + activationId, false).ToUpper());
                string strResponse = HttpReq.PostRequest(url, null, paramsDic, false);
                EduLoginResModel edulogin = Newtonsoft.Json.JsonConvert.DeserializeObject<EduLoginResModel>(strResponse);
                // The code is compared as the string "200". Any other code clears the token, and
                // any exception, including an unparsable response, also returns false with its
                // message.
                if (edulogin.code == "200")
                {
                    logger.Log(LogLevel.Debug, "教学应用登录成功！");
                    GlobalData.EduToken = edulogin.token;
                }
                else
                {
                    GlobalData.EduToken = string.Empty;
                    err = edulogin.message;
                    return false;
                }
            }
            catch (Exception ex)
            {
                err = ex.Message;
                logger.Error(ex);
                return false;
            }
            return true;
        }
    }
    public class EduLoginResModel
    {
        public string code; //200 登录成功
        public string message;
        public string token;
    }
}
