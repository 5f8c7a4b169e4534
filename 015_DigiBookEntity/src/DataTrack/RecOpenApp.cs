/*
 * App-launch record that carries only its event time as date1 and also bears a BadgeTrack action
 * key.
 */
using DigiBook.Entity.Attributes;
using Newtonsoft.Json;

namespace DigiBook.Entity.DataTrack
{
    /// <summary>
    /// 首次启动软件
    /// </summary>
    [DataTrack(ActionType = "open_app", LocalType = "OpenApp")]
    [BadgeTrack(ActionKey = "student_open_app")]
    public class RecOpenApp : RecOnceBase
    {
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        [JsonIgnore]
        public override string trackType => "OpenApp";
    }
}
