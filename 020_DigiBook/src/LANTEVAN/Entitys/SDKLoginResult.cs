/*
 * Maps the SDK server's login reply: a status code, a message and a dataMap with the authorization
 * code, its creation and expiry times, and the user and client IDs. The expiry values are nullable
 * longs, so absent keys stay null, while the times sent as text stay strings.
 */
using Newtonsoft.Json;

namespace DigiBook.LANTEVAN.Entitys
{
    class SDKLoginResult
    {
        [JsonProperty("statusCode")]
        public string StatusCode { get; set; }
        [JsonProperty("dataMap")]
        public DataMapEntity DataMap { get; set; }
        [JsonProperty("msg")]
        public string Msg { get; set; }

        public class DataMapEntity
        {
            [JsonProperty("authorize_code")]
            public string AuthorizeCode { get; set; }

            /// <summary>
            /// 授权码创建时间
            /// </summary>
            [JsonProperty("s_create_time")]
            public string SCreateTime { get; set; }

            /// <summary>
            /// 授权码过期时间(绝对时间)
            /// </summary>
            [JsonProperty("expires_time")]
            public long? ExpiresTime { get; set; }

            /// <summary>
            /// 授权码过期时间(相对时间)
            /// </summary>
            [JsonProperty("expires_in")]
            public long? ExpiresIn { get; set; }

            /// <summary>
            /// 用户唯一ID
            /// </summary>
            [JsonProperty("user_id")]
            public string UserId { get; set; }

            /// <summary>
            /// 记录最后请求时间
            /// </summary>   
            [JsonProperty("last_request_time")]
            public string LastRequestTime { get; set; }

            /// <summary>
            /// 业务唯一标识
            /// </summary>
            [JsonProperty("client_id")]
            public string ClientId { get; set; }

            /// <summary>
            /// JsonIgnore keeps Ticket out of JSON in both directions; HttpUtils.GetNewLoginResult
            /// sets it to SCreateTime converted to milliseconds.
            /// </summary>
            [JsonIgnore]
            public string Ticket { get; set; }
        }
    }
}
