/*
 * Duration record for online running time: the start goes out as date1 and the end as date2, and
 * the type string stays out of the JSON.
 */
using DigiBook.Entity.Attributes;
using Newtonsoft.Json;

namespace DigiBook.Entity.DataTrack
{
    /// <summary>
    /// 记录学生在线运行时间
    /// </summary>
    [DataTrack(ActionType = "online_analyse", LocalType = "OnlineTime")]
    public class RecOnline : RecTimeBase
    {
        [JsonProperty("date1")]
        public override long StartTime { get; set; }
        [JsonProperty("date2")]
        public override long EndTime { get; set; }
        [JsonIgnore]
        public override string trackType => "OnlineTime";
    }
}
