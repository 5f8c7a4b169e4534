/*
 * Generic response envelope holding a numeric code, message and desc text, and a Data payload
 * whose type the caller chooses through T.
 */
using Newtonsoft.Json;

namespace Rostrum.Entity
{
    public class RespBase<T>
    {
        /// <summary>
        /// 状态码
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("desc")]
        public string desc { get; set; }

        [JsonProperty("data")]
        public T Data { get; set; }
    }
}
