using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using NLog;
using Student.Entity;

namespace Student.Util
{
    /// <summary>
    /// HTTP to the back end: JSON in, the envelope RespBase{code,message,data} out (code 200 = done).
    /// Every request passes the hook ReadyToRequest(tag, request) (Analyse-Agent and token headers, set by StudentContext);
    /// a false answer stops the request. The answer passes ReadyToResponse(tag, response), with the tag AUTHFAILED
    /// when the token is refused (HTTP 401 or code 401).
    /// </summary>
    public class HttpEngine
    {
        public const string REQUIRE_AUTH_HEADER = "REQUIRE_AUTH_HEADER";
        public const string IGNORE_AUTH_HEADER = "IGNORE_AUTH_HEADER";
        public const string AUTHFAILED = "AUTHFAILED";
        public const int OK = 200;

        private static Logger logger = LogManager.GetCurrentClassLogger();

        public static Func<string, HttpWebRequest, bool> ReadyToRequest;
        public static Func<string, HttpWebResponse, bool> ReadyToResponse;

        public static LoginApi loginApi = new LoginApi();

        /// <summary>
        /// Sends one request and reads its envelope. False (with msg) when there is no answer, the hook stops it,
        /// or the answer is no envelope; a 4xx/5xx answer that carries an envelope is returned as it is.
        /// </summary>
        internal static bool Send<T>(string method, string url, object body, string tag, out RespBase<T> resp, out string msg, string token = null)
        {
            resp = null;
            msg = string.Empty;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = method;
                request.Timeout = 30000;
                if (!string.IsNullOrEmpty(token))
                    request.Headers.Add("token", token);
                if (ReadyToRequest != null && !ReadyToRequest(tag, request))
                {
                    msg = "用户未登录";
                    return false;
                }
                if (body != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body));
                    request.ContentType = "application/json;charset=UTF-8";
                    request.ContentLength = bytes.Length;
                    using (Stream s = request.GetRequestStream())
                        s.Write(bytes, 0, bytes.Length);
                }
                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException we) when (we.Response is HttpWebResponse r)
                {
                    response = r;
                }
                using (response)
                {
                    string text;
                    using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                        text = reader.ReadToEnd();
                    try
                    {
                        resp = JsonConvert.DeserializeObject<RespBase<T>>(text);
                    }
                    catch (JsonException)
                    {
                        resp = null;
                    }
                    bool authFailed = response.StatusCode == HttpStatusCode.Unauthorized || resp?.Code == 401;
                    ReadyToResponse?.Invoke(authFailed ? AUTHFAILED : tag, response);
                    if (resp == null)
                    {
                        msg = $"{(int)response.StatusCode} {response.StatusDescription}";
                        return false;
                    }
                    if (resp.Code != OK)
                        msg = resp.Message;
                    return true;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                msg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Send, true only for code 200 (msg = the server's message otherwise).
        /// </summary>
        internal static bool Call<T>(string method, string url, object body, string tag, out T data, out string msg, string token = null)
        {
            data = default(T);
            if (!Send(method, url, body, tag, out RespBase<T> resp, out msg, token) || resp.Code != OK)
                return false;
            data = resp.Data;
            return true;
        }
    }
}
