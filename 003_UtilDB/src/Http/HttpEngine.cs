using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using NLog;
using Util.Http.Model;

namespace Util.Http
{
    /// <summary>
    /// Entry to the SDK's REST calls (BookApi, ChapterApi, UuasApi ... as nested classes). Every
    /// request passes through ReadyToRequest with its tag before it is sent; false cancels it.
    /// Replies use the envelope {code, message, data}; code 200 is success.
    /// </summary>
    public static partial class HttpEngine
    {
        private static Logger logger = LogManager.GetLogger(typeof(HttpEngine).FullName);

        public const string REQUIRE_AUTH_HEADER = "REQUIRE_AUTH_HEADER";
        public const string IGNORE_AUTH_HEADER = "IGNORE_AUTH_HEADER";
        public const int SUCCESS_CODE = 200;

        /// <summary>
        /// Pre-request hook (headers, token), installed by the host (DigiContext).
        /// </summary>
        public static Func<string, HttpWebRequest, bool> ReadyToRequest;

        /// <summary>
        /// Sends one request and returns the reply text, or null with the reason in msg. An error
        /// status still returns its body, so the envelope's code and message reach the caller.
        /// </summary>
        internal static string Request(string method, string url, string tag, string contentType, byte[] body, out string msg, string token = null)
        {
            msg = null;
            HttpWebResponse response = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                request.Timeout = 30000;
                if (token != null)
                    request.Headers.Add("token", token);
                if (ReadyToRequest != null && !ReadyToRequest(tag, request))
                {
                    msg = "请求未发送";
                    return null;
                }
                if (body == null && method != "GET")
                {
                    request.ContentLength = 0;
                }
                else if (body != null)
                {
                    request.ContentType = contentType;
                    request.ContentLength = body.Length;
                    using (Stream s = request.GetRequestStream())
                        s.Write(body, 0, body.Length);
                }
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException we) when (we.Response is HttpWebResponse)
                {
                    response = (HttpWebResponse)we.Response;
                }
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                logger.Error(ex, url);
                msg = "网络连接异常，请稍后再试";
                return null;
            }
            finally
            {
                response?.Close();
            }
        }

        /// <summary>
        /// Sends body (null: none) as JSON and reads the envelope. True only for code 200; data
        /// then holds the reply's data and msg its message.
        /// </summary>
        internal static bool Send<T>(string method, string url, object body, string tag, out T data, out string msg, string token = null)
        {
            ResultInfo<T> r = SendResult<T>(method, url, body, tag, out msg, token);
            data = r != null ? r.Data : default(T);
            return r != null && r.Code == SUCCESS_CODE;
        }

        /// <summary>
        /// Like Send, but returns the envelope itself (null when there is no usable reply).
        /// </summary>
        internal static ResultInfo<T> SendResult<T>(string method, string url, object body, string tag, out string msg, string token = null)
        {
            byte[] bytes = body == null ? null : Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
            string text = Request(method, url, tag, "application/json;charset=UTF-8", bytes, out msg, token);
            if (text == null)
                return null;
            try
            {
                ResultInfo<T> r = JsonConvert.DeserializeObject<ResultInfo<T>>(text);
                if (r != null)
                    msg = r.Message;
                return r;
            }
            catch (JsonException ex)
            {
                logger.Error(ex, url);
                msg = "服务器返回异常";
                return null;
            }
        }

        /// <summary>
        /// Appends the query parameters that have a value, escaped.
        /// </summary>
        internal static string Query(string url, params object[] nameValues)
        {
            var parts = new List<string>();
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                if (nameValues[i + 1] != null)
                    parts.Add(nameValues[i] + "=" + Utils.UrlEncode(nameValues[i + 1].ToString()));
            }
            return parts.Count == 0 ? url : url + (url.Contains("?") ? "&" : "?") + string.Join("&", parts);
        }
    }
}
