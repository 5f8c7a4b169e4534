// Stands in for the product's back end (REST + object storage + WebSocket). It answers from the data file
// it is given and from the requests it has seen; nothing is a fixed reply. It listens with websocket-sharp's
// HttpListener, which (unlike System.Net's under Mono) can upgrade a request to a WebSocket.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Net;

namespace StubServer
{
    /// <summary>
    /// The routing table: "METHOD /path" to a handler; a path ending in "*" matches by prefix.
    /// Endpoints are added by partial-class files: every instance method named Register* (no
    /// parameters) is called at start and adds its routes with Map. A handler's return value is
    /// sent as {code: 200, message, data}; a Reply is sent as it is; a Fail exception becomes
    /// {code, message}. WebSocket requests go to the handler MapSocket gave their path prefix.
    /// String values of the data file may hold "{server}", which becomes this server's address.
    /// </summary>
    public partial class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Func<Call, object>> routes = new Dictionary<string, Func<Call, object>>();
        private readonly Dictionary<string, Action<WebSocket, string>> sockets = new Dictionary<string, Action<WebSocket, string>>();

        /// <summary>The data file's content; handlers read and change it (changes are not saved).</summary>
        public JObject Data { get; private set; }

        /// <summary>Issued sign-in tokens and the user each belongs to.</summary>
        public Dictionary<string, JObject> Tokens { get; } = new Dictionary<string, JObject>();

        public int Port { get; private set; }

        public Server(string dataFile)
        {
            Data = JObject.Parse(File.ReadAllText(dataFile, Encoding.UTF8));
            foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Where(m => m.Name.StartsWith("Register") && m.GetParameters().Length == 0))
                m.Invoke(this, null);
        }

        public void Map(string method, string path, Func<Call, object> handler)
        {
            string key = method + " " + path;
            if (routes.ContainsKey(key))
                throw new InvalidOperationException("route mapped twice: " + key);
            routes[key] = handler;
        }

        /// <summary>WebSocket requests whose path starts with prefix: handler(socket, rest of the path).</summary>
        public void MapSocket(string prefix, Action<WebSocket, string> handler)
        {
            sockets.Add(prefix, handler);
        }

        public void Start(int port)
        {
            Port = port;
            Place(Data, "http://127.0.0.1:" + port);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        public void Dispose()
        {
            if (listener.IsListening)
                listener.Stop();
            listener.Close();
        }

        /// <summary>The user the request's "token" header belongs to; Fail 401 when there is none.</summary>
        public JObject User(Call call)
        {
            string token = call.Context.Request.Headers["token"];
            lock (Tokens)
            {
                if (token != null && Tokens.TryGetValue(token, out JObject user))
                    return user;
            }
            throw new Fail(401, "登录已失效，请重新登录");
        }

        public string NewToken(JObject user)
        {
            string token = Guid.NewGuid().ToString("N");
            lock (Tokens)
                Tokens[token] = user;
            return token;
        }

        /// <summary>Replaces "{server}" in the data's strings by the address.</summary>
        private static void Place(JObject data, string address)
        {
            foreach (JValue v in data.Descendants().OfType<JValue>().Where(v => v.Type == JTokenType.String))
                v.Value = ((string)v.Value).Replace("{server}", address);
        }

        /// <summary>Adds the keys of a data file beside the program to Data (keys Data has win).</summary>
        private void Merge(string fileName)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            if (File.Exists(file))
                foreach (var p in JObject.Parse(File.ReadAllText(file)).Properties())
                    if (Data[p.Name] == null)
                        Data[p.Name] = p.Value;
        }

        /// <summary>A user as the account endpoints show it: without password and partner ticket.</summary>
        private static JObject Account(JObject user)
        {
            var account = (JObject)user.DeepClone();
            account.Remove("password");
            account.Remove("ticket");
            return account;
        }

        /// <summary>The items of a list in the data file (an empty one when absent).</summary>
        public JArray List(string name)
        {
            if (!(Data[name] is JArray list))
                Data[name] = list = new JArray();
            return list;
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = listener.EndGetContext(ar);
                listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return; // stopped
            }
            try
            {
                Handle(ctx);
            }
            catch (Exception ex)
            {
                try { Send(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message)); } catch (Exception) { }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            if (ctx.Request.IsWebSocketRequest)
            {
                string prefix = sockets.Keys.FirstOrDefault(path.StartsWith);
                if (prefix == null)
                {
                    Send(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("no such socket: " + path));
                    return;
                }
                WebSocket ws = ctx.AcceptWebSocket(null).WebSocket;
                ws.Accept();
                sockets[prefix](ws, path.Substring(prefix.Length));
                return;
            }
            string key = ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath;
            Func<Call, object> handler;
            if (!routes.TryGetValue(key, out handler))
            {
                string prefix = routes.Keys.Where(k => k.EndsWith("*") && key.StartsWith(k.TrimEnd('*'))).OrderByDescending(k => k.Length).FirstOrDefault();
                if (prefix == null)
                {
                    Send(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("no such endpoint: " + key));
                    return;
                }
                handler = routes[prefix];
            }
            object reply;
            lock (Data)
            {
                try
                {
                    var call = new Call(ctx);
                    object data = handler(call);
                    reply = data as Reply ?? Envelope(200, "success", data);
                }
                catch (Fail f)
                {
                    reply = Envelope(f.Code, f.Message, null);
                }
            }
            var r = (Reply)reply;
            if (r.Headers != null)
                foreach (var h in r.Headers)
                    ctx.Response.AddHeader(h.Key, h.Value);
            Send(ctx, r.Status, r.ContentType, r.Body);
        }

        public static Reply Envelope(int code, string message, object data)
        {
            return Reply.Json(new JObject { ["code"] = code, ["message"] = message, ["data"] = data == null ? null : JToken.FromObject(data) });
        }

        private static void Send(HttpListenerContext ctx, int status, string contentType, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = body.Length;
            if (ctx.Request.HttpMethod == "HEAD")
                SendHeadersOnly(ctx.Response);
            else
                ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.OutputStream.Close();
        }

        /// <summary>
        /// A HEAD reply: the GET reply's headers, Content-Length included, and no body. The listener sends
        /// only a body as long as the Content-Length it states, so the headers are written here through the
        /// response stream's own writer, and the response is marked as having sent them.
        /// </summary>
        private static void SendHeadersOnly(HttpListenerResponse response)
        {
            const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
            var head = new MemoryStream();
            typeof(HttpListenerResponse).GetMethod("WriteHeadersTo", hidden).Invoke(response, new object[] { head });
            var write = (Action<byte[], int, int>)response.OutputStream.GetType().GetField("_write", hidden).GetValue(response.OutputStream);
            write(head.GetBuffer(), (int)head.Position, (int)(head.Length - head.Position));
            typeof(HttpListenerResponse).GetProperty("HeadersSent", hidden).SetValue(response, true);
        }
    }

    /// <summary>One request: its context, query, raw body and (when JSON) parsed body.</summary>
    public class Call
    {
        public HttpListenerContext Context { get; private set; }
        public NameValueCollection Query { get; private set; }
        public byte[] Body { get; private set; }

        public Call(HttpListenerContext ctx)
        {
            Context = ctx;
            Query = ctx.Request.QueryString;
            using (var ms = new MemoryStream())
            {
                ctx.Request.InputStream.CopyTo(ms);
                Body = ms.ToArray();
            }
        }

        /// <summary>The body as JSON; Fail 400 when it is not.</summary>
        public JToken Json
        {
            get
            {
                try { return JToken.Parse(Encoding.UTF8.GetString(Body)); }
                catch (JsonException) { throw new Fail(400, "请求格式错误"); }
            }
        }

        /// <summary>A query value; Fail 400 when required and missing.</summary>
        public string Arg(string name, bool required = true)
        {
            string v = Query[name];
            if (required && string.IsNullOrEmpty(v))
                throw new Fail(400, "缺少参数 " + name);
            return v;
        }
    }

    /// <summary>A reply sent as it is (status, type, bytes).</summary>
    public class Reply
    {
        public int Status = 200;
        public string ContentType = "application/json;charset=UTF-8";
        public byte[] Body = new byte[0];
        public Dictionary<string, string> Headers;

        public static Reply Json(JToken json, int status = 200)
        {
            return new Reply { Status = status, Body = Encoding.UTF8.GetBytes(json.ToString(Formatting.None)) };
        }
    }

    /// <summary>Ends a handler with an error envelope {code, message}.</summary>
    public class Fail : Exception
    {
        public int Code { get; private set; }

        public Fail(int code, string message) : base(message)
        {
            Code = code;
        }
    }
}
