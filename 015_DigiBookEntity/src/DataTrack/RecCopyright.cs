using DigiBook.Entity.Attributes;
using Newtonsoft.Json;

namespace DigiBook.Entity.DataTrack
{
    /// <summary>
    /// 版权页面
    /// </summary>
    [DataTrack(ActionType = "copyright", LocalType = "Copyright")]
    public class RecCopyright : RecOnceBase
    {
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        [JsonIgnore]
        public override string trackType => "Copyright";
    }
}
