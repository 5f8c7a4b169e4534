using Newtonsoft.Json;

namespace DigiBook.Entity
{
    /// <summary>
    /// 分享返回
    /// </summary>
    public class AsynRespInfo
    {
        /// <summary>
        /// The share reply's "id" lands in ResID. A request is keyed by "fileId" instead, so these
        /// names are not symmetric.
        /// </summary>
        [JsonProperty("id")]
        public string ResID { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        [JsonProperty("name")]
        public string Filename { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        [JsonProperty("resourceFiletypeNameTask")]
        public string FileType { get; set; }

        /// <summary>
        /// 文件URL
        /// </summary>
        [JsonProperty("url")]
        public string Fileurl { get; set; }
        /// <summary>
        /// 文件后缀民
        /// </summary>
        [JsonProperty("suffix")]
        public string Suffix { get; set; }
    }
}
