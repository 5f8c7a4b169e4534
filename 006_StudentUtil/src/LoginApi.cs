using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Rostrum.BusinessContext;
using Student.Entity;

namespace Student.Util
{
    /// <summary>
    /// Sign-in calls. The instance ones are reached through HttpEngine.loginApi; the partner ones are static.
    /// </summary>
    public class LoginApi
    {
        /// <summary>
        /// Partner launch parameter (Base64 JSON of PartnerParameter), from the command line.
        /// </summary>
        public static string Thirdpartyparameter { get; set; }

        public class PartnerParameter
        {
            public string PartnerId { get; set; }
            public string AuthorizedCode { get; set; }
        }

        public bool Login(string userName, string password, string captcha, string captchaId, out string token, out string msg)
        {
            var body = new { username = userName, password, captcha, captchaId };
            bool ok = HttpEngine.Call("POST", BusinessUrl.LoginUrl, body, HttpEngine.IGNORE_AUTH_HEADER, out JObject data, out msg);
            token = (string)data?["token"];
            return ok && !string.IsNullOrEmpty(token);
        }

        /// <summary>
        /// The account of a token; the token is kept on it (it is not part of the JSON).
        /// </summary>
        public bool GetLoginInfo(string token, out StudentAccount account, out string msg)
        {
            bool ok = HttpEngine.Call("GET", BusinessUrl.GetLoginInfoUrl, null, HttpEngine.IGNORE_AUTH_HEADER, out account, out msg, token);
            if (ok && account != null)
                account.Token = token;
            return ok && account != null;
        }

        public bool GetVerifyCode(out VerifyCode verifyCode, out string msg)
        {
            return HttpEngine.Call("GET", BusinessUrl.VerifyCodeUrl, null, HttpEngine.IGNORE_AUTH_HEADER, out verifyCode, out msg);
        }

        /// <summary>
        /// After a WeChat scan: the login state of that WeChat account (bound or not, token when bound, unionId).
        /// </summary>
        public bool WXLoginAfterScanQRCode(string openId, ref ThirdpartLoginData data, out string errMsg)
        {
            if (!HttpEngine.Call("POST", BusinessUrl.WXLogin, new { openId, thirdParty = "wechat_web" }, HttpEngine.IGNORE_AUTH_HEADER, out ThirdpartLoginData result, out errMsg) || result == null)
                return false;
            data = result;
            return true;
        }

        public bool WXLoginBind(ThirdpartLoginData data, out string errMsg)
        {
            return HttpEngine.Call("POST", BusinessUrl.WXLoginBind, data, HttpEngine.IGNORE_AUTH_HEADER, out object result, out errMsg);
        }

        /// <summary>
        /// The version answer as JSON text (shape VersionCheck.VersionInfoNew).
        /// </summary>
        public bool GetVersionInfoNew(ref string json)
        {
            if (!HttpEngine.Send("GET", BusinessUrl.VersionUrlNew + "?terminalType=PC", null, HttpEngine.IGNORE_AUTH_HEADER, out RespBase<JToken> resp, out string msg)
                || resp.Code != HttpEngine.OK)
                return false;
            json = JsonConvert.SerializeObject(resp);
            return true;
        }

        /// <summary>
        /// The partner must be known to the server before its code is exchanged.
        /// </summary>
        public static bool FindPartner(string partnerId, out string msg)
        {
            return HttpEngine.Call("GET", BusinessUrl.FindPartner + "?partnerId=" + System.Uri.EscapeDataString(partnerId ?? ""), null, HttpEngine.IGNORE_AUTH_HEADER, out object data, out msg);
        }

        public static bool ThirdpartyLogin(string partnerId, string authorizedCode, out string formUrl, out string token, out string msg)
        {
            bool ok = HttpEngine.Call("POST", BusinessUrl.ThirdpartyLogin, new { partnerId, authorizedCode }, HttpEngine.IGNORE_AUTH_HEADER, out JObject data, out msg);
            formUrl = (string)data?["formUrl"];
            token = (string)data?["token"];
            return ok && !string.IsNullOrEmpty(token);
        }

        /// <summary>
        /// Whether the new-student entry is offered.
        /// </summary>
        public static bool ShowButton(out string msg)
        {
            return HttpEngine.Call("GET", StudentUrl.ShowNewStudentButton, null, HttpEngine.IGNORE_AUTH_HEADER, out bool show, out msg) && show;
        }
    }
}
