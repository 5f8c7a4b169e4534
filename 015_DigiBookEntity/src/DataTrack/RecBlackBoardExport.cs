/*
 * Defines two one-shot tracking records, a blackboard export and a book download. Each carries a
 * DataTrack attribute with a remote action type and a local type. Its own properties are written
 * under the generic slot keys (str1 to str6, long1, date1) of the remote record, so a field's
 * meaning depends on which slot it fills, not on the key name.
 */
using DigiBook.Entity.Attributes;
using Newtonsoft.Json;

namespace DigiBook.Entity.DataTrack
{
    /// <summary>
    /// [黑板]导出（截图或视频）行为
    /// </summary>
    [DataTrack(ActionType = "virtual_blackboard_export_analyse", LocalType = "BlackBoardExpor")]
    public class RecBlackBoardExport : RecOnceBase
    {
        /// <summary>
        /// The event time goes out as date1, and this class adds no other fields.
        /// </summary>
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        /// <summary>
        /// Left out of the JSON body; it returns the same text as the LocalType in the attribute
        /// above.
        /// </summary>
        [JsonIgnore]
        public override string trackType => "BlackBoardExpor";
    }

    /// <summary>
    /// 下载行为
    /// </summary>
    [DataTrack(ActionType = "download_analyse_lantevan", LocalType = "LantevanBookDownload")]
    public class RecDownloadLantevanBook : RecOnceBase
    {
        /// <summary>
        /// 图书高清 ID
        /// </summary>
        [JsonProperty("str1")]
        public string BookId { get; set; }

        /// <summary>
        /// 图书名称
        /// </summary>
        [JsonProperty("str2")]
        public string BookName { get; set; }

        /// <summary>
        /// 版本: 人教A版,人教B版
        /// </summary>
        [JsonProperty("str3")]
        public string BookSection { get; set; }

        /// <summary>
        /// 年级: 初一,初二...
        /// </summary>
        [JsonProperty("str4")]
        public string BookGrade { get; set; }

        /// <summary>
        /// 学科;初中数学
        /// </summary>
        [JsonProperty("str5")]
        public string BookSubject { get; set; }

        /// <summary>
        /// 下载章节ID集合;单元id1,单元id2...
        /// </summary>
        [JsonProperty("str6")]
        public string ChapterIDs { get; set; }

        /// <summary>
        /// 下载类型: 0书本,1音频
        /// </summary>
        [JsonProperty("long1")]
        public long DownloadType { get; set; }


        /// <summary>
        /// 行为的触发时间
        /// </summary>
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        [JsonIgnore]
        public override string trackType => "LantevanBookDownload";
    }
}
