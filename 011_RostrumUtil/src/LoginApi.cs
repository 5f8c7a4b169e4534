using Newtonsoft.Json.Linq;
using Rostrum.BusinessContext;
using Rostrum.Entity;

namespace Rostrum.Util
{
    /// <summary>
    /// Sign-in calls. The instance (HttpEngine.loginApi) serves the login window; the static part
    /// carries the partner start-up parameter and the partner sign-in. Each call returns true only
    /// on code 200, with the server message in msg otherwise.
    /// </summary>
    public class LoginApi
    {
        /// <summary>
        /// Base64 JSON {PartnerId, AuthorizedCode} given on the command line by a partner platform.
        /// </summary>
        public static string Thirdpartyparameter;

        public class PartnerParameter
        {
            public string PartnerId { get; set; }
            public string AuthorizedCode { get; set; }
        }

        /// <summary>
        /// Sign-in replies carry {token}; false when refused or without a token.
        /// </summary>
        private static bool Token(RespBase<JObject> resp, ref string token)
        {
            string t = HttpEngine.Ok(resp) ? (string)resp.Data?["token"] : null;
            if (string.IsNullOrEmpty(t)) return false;
            token = t;
            return true;
        }

        public bool Login(string userName, string password, string captcha, string captchaId, ref string token, ref string msg)
        {
            var info = new LoginInfo { UserName = userName, Password = password, AppId = "pc_teacher", Captcha = captcha, CaptchaId = captchaId, ClientType = "pc" };
            return Token(HttpEngine.Send<JObject>("POST", BusinessUrl.LoginUrl, info, HttpEngine.IGNORE_AUTH_HEADER, ref msg), ref token);
        }

        public bool SMSLogin(string phone, string code, ref string token, ref string msg)
        {
            return Token(HttpEngine.Send<JObject>("POST", BusinessUrl.SMSLoginUrl, new { phone, code }, HttpEngine.IGNORE_AUTH_HEADER, ref msg), ref token);
        }

        /// <summary>
        /// errCode is the server code (1002: the phone is bound to no user).
        /// </summary>
        public bool SendSMSCode(string phone, ref int errCode, ref string errMsg)
        {
            var resp = HttpEngine.Send<object>("POST", BusinessUrl.SMSCodeUrl, new { phone }, HttpEngine.IGNORE_AUTH_HEADER, ref errMsg);
            if (resp != null) errCode = resp.Code;
            return HttpEngine.Ok(resp);
        }

        /// <summary>
        /// Reads the account behind a token; the token is kept on the account, since the server does
        /// not send it back.
        /// </summary>
        public bool GetLoginInfo(string token, ref Account account, ref string msg)
        {
            var resp = HttpEngine.Send<Account>("GET", BusinessUrl.GetLoginInfoUrl, null, HttpEngine.IGNORE_AUTH_HEADER, ref msg, token);
            if (!HttpEngine.Ok(resp) || resp.Data == null) return false;
            account = resp.Data;
            account.Token = token;
            return true;
        }

        public bool GetVerifyCode(ref VerifyCode verifyCode, ref string msg)
        {
            var resp = HttpEngine.Send<VerifyCode>("GET", BusinessUrl.VerifyCodeUrl, null, HttpEngine.IGNORE_AUTH_HEADER, ref msg);
            if (!HttpEngine.Ok(resp)) return false;
            verifyCode = resp.Data;
            return true;
        }

        public bool QRCodeLoginGetToken(string thirdPartyType, string tokenId, string openId, ref string token, ref string msg)
        {
            return Token(HttpEngine.Send<JObject>("POST", BusinessUrl.QRCodeLoginGetToken, new { thirdPartyType, tokenId, openId }, HttpEngine.IGNORE_AUTH_HEADER, ref msg), ref token);
        }

        public bool Logout(string uuid, ref string msg)
        {
            return HttpEngine.Ok(HttpEngine.Send<object>("POST", BusinessUrl.LogoutUrl, new { uuid }, HttpEngine.REQUIRE_AUTH_HEADER, ref msg));
        }

        /// <summary>
        /// json receives the whole response ({code,message,data:{ifUpdate,...,downloadMes:[...]}}).
        /// </summary>
        public bool GetVersionInfoNew(ref string json)
        {
            return HttpEngine.SendRaw(BusinessUrl.VersionUrlNew + "?terminalType=PC", HttpEngine.IGNORE_AUTH_HEADER, ref json);
        }

        public bool QueryCompetitionSessionIdByToken(string token, out string sessionId, out string msg)
        {
            msg = null;
            sessionId = null;
            var resp = HttpEngine.Send<string>("GET", BusinessUrl.QuerySessionIdByToken, null, HttpEngine.IGNORE_AUTH_HEADER, ref msg, token);
            if (!HttpEngine.Ok(resp)) return false;
            sessionId = resp.Data;
            return true;
        }

        public bool IsShowAIpreparationButton(ref int code, ref bool data, ref string url, ref string msg)
        {
            var resp = HttpEngine.Send<JObject>("GET", BusinessUrl.IsShowAIpreparation, null, HttpEngine.REQUIRE_AUTH_HEADER, ref msg);
            if (resp == null) return false;
            code = resp.Code;
            if (resp.Data != null)
            {
                data = (bool?)resp.Data["isShow"] ?? false;
                url = (string)resp.Data["url"];
            }
            return HttpEngine.Ok(resp);
        }

        /// <summary>
        /// Checks that the partner may sign users in (a licence check on the server side).
        /// </summary>
        public static bool FindPartner(string partnerId, ref string msg)
        {
            var resp = HttpEngine.Send<object>("GET", BusinessUrl.FindPartner + "?partnerId=" + System.Uri.EscapeDataString(partnerId ?? ""), null, HttpEngine.IGNORE_AUTH_HEADER, ref msg);
            return HttpEngine.Ok(resp);
        }

        public static bool ThirdpartyLogin(string partnerId, string authorizedCode, ref string openId, ref string token, ref string msg)
        {
            var resp = HttpEngine.Send<JObject>("POST", BusinessUrl.ThirdpartyLogin, new { partnerId, authorizedCode }, HttpEngine.IGNORE_AUTH_HEADER, ref msg);
            if (!Token(resp, ref token)) return false;
            openId = (string)resp.Data["openId"];
            return true;
        }
    }
}
