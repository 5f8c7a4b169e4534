using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using NLog;
using Rostrum.Entity;

namespace Rostrum.Util
{
    /// <summary>
    /// Entry to the teacher client's REST calls. Every request passes through ReadyToRequest (headers,
    /// token) and every response through ReadyToResponse; a response refused for the token is handed
    /// over with the tag AUTHFAILED.
    /// </summary>
    public class HttpEngine
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public const string REQUIRE_AUTH_HEADER = "REQUIRE_AUTH_HEADER";
        public const string IGNORE_AUTH_HEADER = "IGNORE_AUTH_HEADER";
        public const string AUTHFAILED = "AUTHFAILED";

        /// <summary>
        /// Called with the request tag before sending; false cancels the request.
        /// </summary>
        public static Func<string, HttpWebRequest, bool> ReadyToRequest;

        /// <summary>
        /// Called with the request tag, or AUTHFAILED when the server refused the token.
        /// </summary>
        public static Func<string, HttpWebResponse, bool> ReadyToResponse;

        public static LoginApi loginApi = new LoginApi();
        public static ClassApi ClassApi = new ClassApi();
        public static OnlineMsgApi OnlineMsgApi = new OnlineMsgApi();
        public static ISeedApi ISeedApi = new ISeedApi();

        /// <summary>
        /// Puts a page route from a message onto a web module's address: an absolute address is kept,
        /// otherwise the route replaces the part after '#'. Example: ("http://h/app/#/home", "/detail?id=1")
        /// gives "http://h/app/#/detail?id=1".
        /// </summary>
        public static string ReassembleNavUrl(string baseUrl, string path)
        {
            if (string.IsNullOrEmpty(path))
                return baseUrl;
            if (path.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || path.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                return path;
            int hash = baseUrl.IndexOf('#');
            string root = hash < 0 ? baseUrl.TrimEnd('/') + "/" : baseUrl.Substring(0, hash);
            path = path.TrimStart('#');
            return root + "#" + (path.StartsWith("/") ? path : "/" + path);
        }

        /// <summary>
        /// Sends one request and reads the common envelope. body null sends no body; a token given
        /// here is sent as the "token" header (for calls made before the user is set). Returns null
        /// on any failure, with the reason in msg.
        /// </summary>
        internal static RespBase<T> Send<T>(string method, string url, object body, string tag, ref string msg, string token = null)
        {
            HttpWebResponse response = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.Trim());
                request.Method = method;
                request.Timeout = 30000;
                if (token != null)
                    request.Headers.Add("token", token);
                if (ReadyToRequest != null && !ReadyToRequest(tag, request))
                {
                    msg = "请求未发送";
                    return null;
                }
                if (body != null)
                {
                    byte[] data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                    request.ContentType = "application/json;charset=UTF-8";
                    request.ContentLength = data.Length;
                    using (Stream s = request.GetRequestStream())
                        s.Write(data, 0, data.Length);
                }
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException we) when (we.Response is HttpWebResponse)
                {
                    response = (HttpWebResponse)we.Response;
                }
                string text;
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    text = reader.ReadToEnd();
                RespBase<T> resp = null;
                try { resp = JsonConvert.DeserializeObject<RespBase<T>>(text); } catch (JsonException) { }
                bool authFailed = response.StatusCode == HttpStatusCode.Unauthorized || (resp != null && resp.Code == 401);
                ReadyToResponse?.Invoke(authFailed ? AUTHFAILED : tag, response);
                if (resp == null)
                {
                    msg = "服务器返回异常:" + (int)response.StatusCode;
                    return null;
                }
                msg = resp.Message;
                return resp;
            }
            catch (Exception ex)
            {
                logger.Error(ex, url);
                msg = "网络异常，请检查网络连接";
                return null;
            }
            finally
            {
                response?.Close();
            }
        }

        /// <summary>
        /// The server accepted the call (code 200).
        /// </summary>
        internal static bool Ok<T>(RespBase<T> resp) => resp != null && resp.Code == 200;

        /// <summary>
        /// A GET through Send whose whole envelope is handed back as JSON (for callers that parse it themselves).
        /// </summary>
        internal static bool SendRaw(string url, string tag, ref string json)
        {
            string msg = null;
            RespBase<object> resp = Send<object>("GET", url, null, tag, ref msg);
            if (!Ok(resp))
                return false;
            json = JsonConvert.SerializeObject(resp);
            return true;
        }
    }
}
