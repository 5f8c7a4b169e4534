// Stands in for the back end's QR-code sign-in: the WebSocket both clients open at
// /authe-center/ws/qrcode/<uuid>/<agent> (Base64 JSON of the client), and the phone app that scans a code,
// which here is one HTTP call: POST /authe-center/qrcode/scan?qrId=<id shown in the code>&openId=<WeChat or QQ openId>.
// The WeChat and QQ accounts come from the data file ("wechatUsers", "qqUsers"); a bound one signs its user in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;

namespace StubServer
{
    public partial class Server
    {
        /// <summary>QR codes shown now: id -> the socket showing it, whether that client is the student program, and the kind of code ("wechat" or "qq").</summary>
        private readonly Dictionary<string, Tuple<WebSocket, bool, string>> qrCodes = new Dictionary<string, Tuple<WebSocket, bool, string>>();

        /// <summary>Token ids handed to the teacher client by a scan, for /authe-center/generate-token-login: tokenId -> (kind, openId).</summary>
        private readonly Dictionary<string, Tuple<string, string>> scanTokens = new Dictionary<string, Tuple<string, string>>();

        private void RegisterQrCode()
        {
            // on connect a WeChat code ("refresh"), on each "wechat:refresh" or "qq:refresh" a new code of that kind, answered
            // as "refresh" or "qq:refresh"; a code stays valid until it is scanned, the next refresh replaces it or its socket
            // closes ("interval" only tells the client when to show it as expired)
            MapSocket("/authe-center/ws/qrcode/", (ws, rest) =>
            {
                bool student = ClientOf(rest) == "Student";
                string qrId = null;
                Action<string> refresh = kind =>
                {
                    lock (qrCodes)
                    {
                        if (qrId != null) qrCodes.Remove(qrId);
                        qrId = Guid.NewGuid().ToString("N");
                        qrCodes[qrId] = Tuple.Create(ws, student, kind);
                    }
                    string content = "http://127.0.0.1:" + Port + "/authe-center/qrcode/scan?qrId=" + qrId;
                    Console.WriteLine("QR code shown: " + content);
                    ws.Send(new JObject { ["type"] = kind == "qq" ? "qq:refresh" : "refresh", ["message"] = content, ["interval"] = "120" }.ToString(Formatting.None));
                };
                ws.OnMessage += (s, e) => { if (e.Data == "wechat:refresh" || e.Data == "qq:refresh") refresh(e.Data.Split(':')[0]); };
                ws.OnClose += (s, e) => { lock (qrCodes) qrCodes.Remove(qrId); };
                refresh("wechat");
            });

            // the phone app: the WeChat or QQ account (the code's kind) scans the code; its socket gets "success" in the shape its client reads
            Map("POST", "/authe-center/qrcode/scan", c =>
            {
                JToken wx;
                Tuple<WebSocket, bool, string> shown;
                lock (qrCodes)
                {
                    if (!qrCodes.TryGetValue(c.Arg("qrId"), out shown))
                        throw new Fail(404, "二维码已失效");
                    wx = ThirdParty(c.Arg("openId"), shown.Item3);
                    qrCodes.Remove(c.Arg("qrId"));
                }
                var user = (JObject)List("users").FirstOrDefault(u => (string)u["uuid"] == (string)wx["userId"]);
                var success = new JObject { ["type"] = "success", ["openId"] = wx["openId"], ["unionId"] = wx["unionId"], ["bind"] = user != null };
                if (shown.Item2)
                {
                    success["userId"] = (string)wx["userId"] ?? "";
                    success["token"] = user == null ? "" : NewToken(user);
                }
                else if (user != null)
                {
                    string tokenId = Guid.NewGuid().ToString("N");
                    scanTokens[tokenId] = Tuple.Create(shown.Item3, (string)wx["openId"]);
                    success["userId"] = new JArray(user["uuid"]);
                    success["userInfo"] = new JArray(new JObject { ["tokenId"] = tokenId, ["realName"] = user["realName"] });
                }
                shown.Item1.Send(success.ToString(Formatting.None));
                return null;
            });
        }

        /// <summary>The productName of the agent part of a socket path ("&lt;uuid&gt;/&lt;Base64 JSON&gt;"); null when unreadable.</summary>
        private static string ClientOf(string rest)
        {
            string[] parts = rest.TrimStart('/').Split(new[] { '/' }, 2);
            try { return (string)JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(parts[1])))["productName"]; }
            catch (Exception) { return null; }
        }
    }
}
