// Stands in for the back end's endpoints that only the teacher client (Rostrum.Util) calls: SMS and
// QR-code sign-in, captcha, logout, user lookup, version info, pop-up messages, iSeed entry, class
// over, feedback, and partner validation (a licence check: refused). Its data comes from rostrum.json
// beside the program (merged into Data; keys Data has win). The homework licence route is in
// StudentRoutes (refused for both clients).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public partial class Server
    {
        private readonly HashSet<string> smsSent = new HashSet<string>();

        /// <summary>Issued captchas: id -> the code its image shows (each is used once, by /authe-center/ulogin).</summary>
        public Dictionary<string, string> Captchas { get; } = new Dictionary<string, string>();

        private void RegisterRostrum()
        {
            Merge("rostrum.json");

            // SMS: a code is "sent" only to a phone bound to a user; the code is the data file's
            Map("POST", "/authe-center/send", c =>
            {
                string phone = (string)c.Json["phone"];
                Phone(phone, 1002, "该手机未绑定用户");
                smsSent.Add(phone);
                return null;
            });
            Map("POST", "/authe-center/phone-login", c =>
            {
                JToken b = c.Json;
                JToken entry = Phone((string)b["phone"], 20002, "手机号或验证码错误");
                if (!smsSent.Remove((string)b["phone"]) || (string)entry["smsCode"] != (string)b["code"])
                    throw new Fail(20002, "手机号或验证码错误");
                return new { token = NewToken(UserById((string)entry["userId"])) };
            });
            Map("GET", "/authe-center/common/captcha", c =>
            {
                string id = Guid.NewGuid().ToString("N"), code = new string(Enumerable.Range(0, 4).Select(i => "23456789ABCDEFGHJKMNPQRSTUVWXYZ"[random.Next(31)]).ToArray());
                lock (Captchas)
                    Captchas[id] = code;
                return new { captchaId = id, imageString = Convert.ToBase64String(CaptchaImage(code)) };
            });
            // QR code: the token id a scan handed out (QrCodeRoutes), once, for the WeChat (wechat_web) or QQ (qq_web) account bound to a user
            Map("POST", "/authe-center/generate-token-login", c =>
            {
                string openId = (string)c.Json["openId"], tokenId = (string)c.Json["tokenId"] ?? "", kind = ((string)c.Json["thirdPartyType"] ?? "").Replace("_web", "");
                if (!scanTokens.TryGetValue(tokenId, out var scanned) || !scanned.Equals(Tuple.Create(kind, openId)) || !scanTokens.Remove(tokenId))
                    throw new Fail(20002, "二维码登录已失效");
                JToken wx = List(kind + "Users").FirstOrDefault(w => (string)w["openId"] == openId && !string.IsNullOrEmpty((string)w["userId"]))
                    ?? throw new Fail(20002, "该账号未绑定用户");
                return new { token = NewToken(UserById((string)wx["userId"])) };
            });
            Map("POST", "/authe-center/logout", c =>
            {
                User(c);
                lock (Tokens)
                    Tokens.Remove(c.Context.Request.Headers["token"]);
                return null;
            });
            Map("GET", "/authe-center/getSessionId", c => { User(c); return Guid.NewGuid().ToString("N"); });
            Map("GET", "/manage/auth/uuas-manage/v1/user/find", c => { User(c); return Account(UserById(c.Arg("uuid"))); });
            Map("GET", "/version/auth/manage-version/v1/version/download", c => Data["version"]);

            // pop-up messages: those the user has not read yet
            Map("GET", "/inform/auth/uuas-inform/v1/user/list", c =>
            {
                string uid = (string)User(c)["uuid"];
                return new { records = List("onlineMessages").Where(m => !m["readBy"].Values<string>().Contains(uid)) };
            });
            Map("POST", "/inform/auth/uuas-inform/v1/user/read", c =>
            {
                string uid = (string)User(c)["uuid"], id = (string)c.Json["id"];
                JToken msg = List("onlineMessages").FirstOrDefault(m => (string)m["id"] == id) ?? throw new Fail(404, "消息不存在");
                ((JArray)msg["readBy"]).Add(uid);
                return null;
            });
            Map("GET", "/authe-center/iseed/isShowButton", c => List("iseedUsers").Values<string>().Contains((string)User(c)["uuid"]));
            Map("POST", "/lesson-pre/course/overClass", c => { User(c); return null; });
            Map("POST", "/app/auth/uuas-app/v1/feedback/add", c =>
            {
                User(c);
                JObject b = (JObject)c.Json;
                if (string.IsNullOrEmpty((string)b["content"]) || string.IsNullOrEmpty((string)b["userId"]))
                    throw new Fail(400, "反馈内容不完整");
                List("feedbacks").Add(b);
                return new { id = List("feedbacks").Count };
            });

            // partner validation is a licence check: this stand-in knows no licensed partner
            Map("GET", "/app/auth/uuas-app/v1/rule/find/partner", c => { throw new Fail(403, "合作方未授权"); });
        }

        private readonly Random random = new Random();

        /// <summary>A PNG of the code (the captcha image the sign-in pages show).</summary>
        private static byte[] CaptchaImage(string code)
        {
            using (var bmp = new Bitmap(100, 36))
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericMonospace, 18, FontStyle.Bold))
            using (var ms = new MemoryStream())
            {
                g.Clear(Color.White);
                g.DrawString(code, font, Brushes.DarkBlue, 6, 4);
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        private JToken Phone(string phone, int code, string message)
        {
            return List("phones").FirstOrDefault(p => (string)p["phone"] == phone) ?? throw new Fail(code, message);
        }

        private JObject UserById(string uuid)
        {
            return List("users").Cast<JObject>().FirstOrDefault(u => (string)u["uuid"] == uuid) ?? throw new Fail(404, "用户不存在");
        }
    }
}
