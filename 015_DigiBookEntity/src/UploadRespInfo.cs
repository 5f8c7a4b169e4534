using Newtonsoft.Json;

namespace DigiBook.Entity
{
    /// <summary>
    /// 文件组合对象
    /// </summary>
    public class UploadRespInfo
    {
        /// <summary>
        /// 识别码
        /// </summary>
        [JsonProperty("code")]
        public int Code { get; set; }

        /// <summary>
        /// Null when the reply has no duration field, which is why it is nullable while Filesize is
        /// not.
        /// </summary>
        [JsonProperty("duration")]
        public long? Duration { get; set; }

        /// <summary>
        /// 文件封面
        /// </summary>
        [JsonProperty("filecover")]
        public string Filecover { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        [JsonProperty("filename")]
        public string Filename { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        [JsonProperty("filesize")]
        public long Filesize { get; set; }

        /// <summary>
        /// 文件URL
        /// </summary>
        [JsonProperty("fileurl")]
        public string Fileurl { get; set; }

        /// <summary>
        /// 上传结果
        /// </summary>
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// 文件真实名称
        /// </summary>
        [JsonIgnore]
        public string RealName { get; set; }

        /// <summary>
        /// 上传标识
        /// </summary>
        [JsonIgnore]
        public string Uuid { get; set; }
    }
}
