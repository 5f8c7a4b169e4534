// Stands in for the back end's QR-code sign-in: the WebSocket both clients open at
// /authe-center/ws/qrcode/<uuid>/<agent> (Base64 JSON of the client), and the phone app that scans a code,
// which here is one HTTP call: POST /authe-center/qrcode/scan?qrId=<id shown in the code>&openId=<WeChat openId>.
// The WeChat accounts come from the data file ("wechatUsers"); a bound one signs its user in.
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
        /// <summary>QR codes shown now: id -> the socket showing it, and whether that client is the student program.</summary>
        private readonly Dictionary<string, Tuple<WebSocket, bool>> qrCodes = new Dictionary<string, Tuple<WebSocket, bool>>();

        /// <summary>Token ids handed to the teacher client by a scan, for /authe-center/generate-token-login: tokenId -> openId.</summary>
        private readonly Dictionary<string, string> scanTokens = new Dictionary<string, string>();

        private void RegisterQrCode()
        {
            // on connect and on each "wechat:refresh": a new code; it stays valid for "interval" seconds
            MapSocket("/authe-center/ws/qrcode/", (ws, rest) =>
            {
                bool student = ClientOf(rest) == "Student";
                string qrId = null;
                Action refresh = () =>
                {
                    lock (qrCodes)
                    {
                        if (qrId != null) qrCodes.Remove(qrId);
                        qrId = Guid.NewGuid().ToString("N");
                        qrCodes[qrId] = Tuple.Create(ws, student);
                    }
                    string content = "http://127.0.0.1:" + Port + "/authe-center/qrcode/scan?qrId=" + qrId;
                    Console.WriteLine("QR code shown: " + content);
                    ws.Send(new JObject { ["type"] = "refresh", ["message"] = content, ["interval"] = "120" }.ToString(Formatting.None));
                };
                ws.OnMessage += (s, e) => { if (e.Data == "wechat:refresh") refresh(); };
                ws.OnClose += (s, e) => { lock (qrCodes) qrCodes.Remove(qrId); };
                refresh();
            });

            // the phone app: the WeChat account scans the code; its socket gets "success" in the shape its client reads
            Map("POST", "/authe-center/qrcode/scan", c =>
            {
                JToken wx = WeChat(c.Arg("openId"));
                Tuple<WebSocket, bool> shown;
                lock (qrCodes)
                {
                    if (!qrCodes.TryGetValue(c.Arg("qrId"), out shown))
                        throw new Fail(404, "二维码已失效");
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
                    scanTokens[tokenId] = (string)wx["openId"];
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
