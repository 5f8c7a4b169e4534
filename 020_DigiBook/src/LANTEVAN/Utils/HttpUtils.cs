/*
 * Wraps HTTP calls to the SDK server: a form POST helper, and a login lookup that sends the client
 * and user IDs as headers and turns the reply into an SDKLoginResult with its Ticket filled in.
 */
using DigiBook.LANTEVAN.Entitys;
using DigiBook.Utils;
using JXP.LantevanDtp.Common;
using NLog;
using System;
using System.Collections.Generic;

namespace DigiBook.LANTEVAN.Utils
{
    class HttpUtils
    {
        public static string Post(string url, Dictionary<string, string> dict)
        {
            return HttpHelper.HttpPost(url, dict, 300000, "", true);
        }

        public static SDKLoginResult GetNewLoginResult(string userName)
        {
            var url = Rostrum.BusinessContext.BusinessUrl.SdkServerLogin;

            var headerParams = new Dictionary<string, string>();
            headerParams.Add("client_id", Constants.Constant.CLIENT_ID);
            headerParams.Add("user_id", userName);
            var resp = HttpReq.GetRequest(url, null, headerParams, false);
            if (resp == null)
            {
                return null;
            }
            var result = JsonUtils.Deserialize<SDKLoginResult>(resp);
            //设置Ticket
            if (result?.DataMap != null && !string.IsNullOrEmpty(result.DataMap.SCreateTime))
            {
                try
                {
                    // Ticket is the creation time parsed with DateTime.Parse and converted to
                    // milliseconds; if parsing fails, Ticket stays null and the result is still
                    // returned.
                    result.DataMap.Ticket = DateTimeUtil.TimeStamp(DateTime.Parse(result.DataMap.SCreateTime)) + "";
                }
                catch
                {

                }
            }

            return result;
        }
    }
}
