using Newtonsoft.Json;

namespace DigiBook.Entity
{
    /// <summary>
    /// 文件分享请求
    /// </summary>
    public class AsynReqInfo
    {
        /// <summary>
        /// 文件识别号
        /// </summary>
        [JsonProperty("fileId")]
        public string FileId { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        [JsonProperty("name")]
        public string Filename { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        [JsonProperty("size")]
        public long Filesize { get; set; }

        /// <summary>
        /// 文件URL
        /// </summary>
        [JsonProperty("fileurl")]
        public string Fileurl { get; set; }

        /// <summary>
        /// 文件后缀名
        /// </summary>
        [JsonProperty("suffix")]
        public string Suffix { get; set; }
    }
}
