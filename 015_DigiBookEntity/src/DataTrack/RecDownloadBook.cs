using DigiBook.Entity.Attributes;
using Newtonsoft.Json;

namespace DigiBook.Entity.DataTrack
{
    /// <summary>
    /// 下载行为
    /// </summary>
    [DataTrack(ActionType = "download_analyse", LocalType = "BookDownload")]
    public class RecDownloadBook : RecOnceBase
    {
        /// <summary>
        /// 图书 ID
        /// </summary>
        [JsonProperty("str1")]
        public string BookId { get; set; }

        /// <summary>
        /// 图书名称
        /// </summary>
        [JsonProperty("str2")]
        public string BookName { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        [JsonProperty("str3")]
        public string BookSection { get; set; }

        /// <summary>
        /// 年级
        /// </summary>
        [JsonProperty("str4")]
        public string BookGrade { get; set; }

        /// <summary>
        /// 学科
        /// </summary>
        [JsonProperty("str5")]
        public string BookSubject { get; set; }

        /// <summary>
        /// 下载章节ID集合
        /// </summary>
        [JsonProperty("str6")]
        public string ChapterIDs { get; set; }

        /// <summary>
        /// 下载类型
        /// </summary>
        [JsonProperty("long1")]
        public long DownloadType { get; set; }

        /// <summary>
        /// 行为的触发时间
        /// </summary>
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        /// <summary>
        /// Must equal the LocalType in the attribute above.
        /// </summary>
        [JsonIgnore]
        public override string trackType => "BookDownload";
    }
}
