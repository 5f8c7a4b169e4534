using DigiBook.Entity.Attributes;
using Newtonsoft.Json;

namespace DigiBook.Entity.DataTrack
{
    /// <summary>
    /// 阅读教材与资源
    /// </summary>
    [DataTrack(ActionType = "browse_textbook_analyse", LocalType = "BookOpen")]
    [BadgeTrack(ActionKey = "complete_readingmaterials")]
    public class RecOpenBook : RecTimeBase
    {
        /// <summary>
        /// 教材ID
        /// </summary>
        [JsonProperty("str1")]
        public string BookId { get; set; }
        /// <summary>
        /// 教材名称
        /// </summary>
        [JsonProperty("str2")]
        public string BookName { get; set; }
        /// <summary>
        /// 章
        /// </summary>
        [JsonProperty("str3")]
        public string BookSection { get; set; }
        /// <summary>
        /// 年
        /// </summary>
        [JsonProperty("str4")]
        public string BookGrade { get; set; }

        /// <summary>
        /// 科
        /// </summary>
        [JsonProperty("str5")]
        public string BookSubject { get; set; }

        /// <summary>
        /// 方式
        /// </summary>
        [JsonProperty("str6")]
        public string BookOpenWay { get; set; }

        /// <summary>
        /// 在线或者本地 1-在线，2-本地
        /// </summary>
        [JsonProperty("str7")]
        public string OnlineOrLocal { get; set; }

        /// <summary>
        /// 数据发生时间
        /// </summary>
        [JsonProperty("date1")]
        public override long StartTime { get; set; }
        /// <summary>
        /// 数据发生时间
        /// </summary>
        [JsonProperty("date2")]
        public override long EndTime { get; set; }
        /// <summary>
        /// Must equal the LocalType "BookOpen".
        /// </summary>
        [JsonIgnore]
        public override string trackType => "BookOpen";
    }

    /// <summary>
    /// 阅读教材与资源
    /// </summary>
    [DataTrack(ActionType = "browse_textbook_analyse_lantevan", LocalType = "LantevanBookOpen")]
    [BadgeTrack(ActionKey = "complete_readingmaterials")]
    public class RecOpenLantevanBook : RecOnceBase
    {
        /// <summary>
        /// 教材ID
        /// </summary>
        [JsonProperty("str1")]
        public string BookId { get; set; }
        /// <summary>
        /// 教材名称
        /// </summary>
        [JsonProperty("str2")]
        public string BookName { get; set; }
        /// <summary>
        /// 章
        /// </summary>
        [JsonProperty("str3")]
        public string BookSection { get; set; }
        /// <summary>
        /// 年
        /// </summary>
        [JsonProperty("str4")]
        public string BookGrade { get; set; }

        /// <summary>
        /// 科
        /// </summary>
        [JsonProperty("str5")]
        public string BookSubject { get; set; }

        /// <summary>
        /// 方式
        /// </summary>
        [JsonProperty("str6")]
        public string BookOpenWay { get; set; }

        /// <summary>
        /// 在线或者本地 1-在线，2-本地
        /// </summary>
        [JsonProperty("str7")]
        public string OnlineOrLocal { get; set; }

        /// <summary>
        /// 数据发生时间
        /// </summary>
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        /// <summary>
        /// Must equal the LocalType "LantevanBookOpen".
        /// </summary>
        [JsonIgnore]
        public override string trackType => "LantevanBookOpen";
    }
    /// <summary>
    /// 阅读教材与资源
    /// </summary>
    [DataTrack(ActionType = "browse_resource_analyse", LocalType = "ResourceOpen")]
    public class RecOpenRes : RecTimeBase
    {
        /// <summary>
        /// 教材ID
        /// </summary>
        [JsonProperty("str1")]
        public string BookId { get; set; }
        /// <summary>
        /// 教材名称
        /// </summary>
        [JsonProperty("str2")]
        public string BookName { get; set; }
        /// <summary>
        /// 章
        /// </summary>
        [JsonProperty("str3")]
        public string BookSection { get; set; }
        /// <summary>
        /// 年
        /// </summary>
        [JsonProperty("str4")]
        public string BookGrade { get; set; }

        /// <summary>
        /// 科
        /// </summary>
        [JsonProperty("str5")]
        public string BookSubject { get; set; }

        /// <summary>
        /// 方式
        /// </summary>
        [JsonProperty("str6")]
        public string ResOpenWay { get; set; }
        /// <summary>
        /// 资源ID
        /// </summary>
        [JsonProperty("str7")]
        public string ResourceId { get; set; }

        /// <summary>
        /// 资源类型
        /// </summary>
        [JsonProperty("str8")]
        public string ResourceType { get; set; }
        /// <summary>
        /// 资源时间
        /// </summary>
        [JsonProperty("date1")]
        public override long StartTime { get; set; }

        /// <summary>
        /// 资源时间
        /// </summary>
        [JsonProperty("date2")]
        public override long EndTime { get; set; }

        /// <summary>
        /// Must equal the LocalType "ResourceOpen".
        /// </summary>
        [JsonIgnore]
        public override string trackType => "ResourceOpen";
    }
}
