using Newtonsoft.Json.Linq;
using Rostrum.BusinessContext;
using Util.Http.Entity;

namespace Util.Http
{
    public static partial class HttpEngine
    {
        /// <summary>
        /// The account service. Methods return 0 on success, otherwise the server's code
        /// (20002: wrong user name or password), or -1 when no reply came.
        /// </summary>
        public static class UuasApi
        {
            /// <summary>
            /// Signs in with user name and password and loads the full account.
            /// </summary>
            public static int Login(string userName, string pwd, out Account account, out string msg)
            {
                account = null;
                int code = GetToken(BusinessUrl.LoginUrl, new { username = userName, password = pwd, clientType = "PC" }, out string token, out msg);
                if (code != 0)
                    return code;
                return GetLoginInfo(token, ref account, ref msg);
            }

            /// <summary>
            /// Signs in with a partner's reply; the account holds only the token (GetLoginInfo
            /// loads the rest).
            /// </summary>
            public static int Login(ParnerResp param, out Account account, out string msg)
            {
                account = null;
                int code = GetToken(BusinessUrl.ThirdpartyLogin, param, out string token, out msg);
                if (code == 0)
                    account = new Account { Token = token };
                return code;
            }

            public static int GetLoginInfo(string token, ref Account account, ref string msg)
            {
                var r = SendResult<Account>("GET", BusinessUrl.GetLoginInfoUrl, null, IGNORE_AUTH_HEADER, out msg, token);
                if (r == null)
                    return -1;
                if (r.Code != SUCCESS_CODE || r.Data == null)
                    return r.Code == SUCCESS_CODE ? -1 : r.Code;
                account = r.Data;
                account.Token = token;
                return 0;
            }

            private static int GetToken(string url, object body, out string token, out string msg)
            {
                token = null;
                var r = SendResult<JObject>("POST", url, body, IGNORE_AUTH_HEADER, out msg);
                if (r == null)
                    return -1;
                if (r.Code != SUCCESS_CODE)
                    return r.Code;
                token = (string)r.Data?["token"];
                return string.IsNullOrEmpty(token) ? -1 : 0;
            }
        }
    }
}
