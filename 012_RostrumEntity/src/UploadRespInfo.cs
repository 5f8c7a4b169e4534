/*
 * Models the JSON reply to a file upload: status code, file name, size, address, cover and, for
 * audio or video, duration. Duration is nullable while Filesize is not, so a reply without
 * filesize reads as 0.
 */
using Newtonsoft.Json;

namespace Rostrum.Entity
{
    public class UploadRespInfo
    {
        /// <summary>
        /// 状態碼
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }

        /// <summary>
        /// 音視頻時長(秒)
        /// </summary>
        [JsonProperty("duration")]
        public long? Duration { get; set; }

        /// <summary>
        /// 文件封面
        /// </summary>
        [JsonProperty("filecover")]
        public string Filecover { get; set; }

        /// <summary>
        /// 合成文件名
        /// </summary>
        [JsonProperty("filename")]
        public string Filename { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        [JsonProperty("filesize")]
        public long Filesize { get; set; }

        /// <summary>
        /// 文件地址
        /// </summary>
        [JsonProperty("fileurl")]
        public string Fileurl { get; set; }

        /// <summary>
        /// 消息
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// RealName and Uuid are JsonIgnore, so they stay null after deserialization until code
        /// assigns them.
        /// </summary>
        [JsonIgnore]
        public string RealName { get; set; }

        [JsonIgnore]
        public string Uuid { get; set; }
    }
}
