/*
 * Declares a data-track record that serializes only its action time, under date1, and keeps
 * trackType out of the JSON.
 */
using DigiBook.Entity.Attributes;
using Newtonsoft.Json;
using DigiBook.Entity.DataTrack;

namespace Rostrum.Entity.DataTrack {
    /// <summary>
    /// 虚拟键盘使用
    /// </summary>
    [DataTrack(ActionType = "click_virtrualKeyBoard", LocalType = "VirtrualKB")]
    public class RecVirtrualKB : RecOnceBase {

        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        /// <summary>
        /// The constant equals the attribute's LocalType.
        /// </summary>
        [JsonIgnore]
        public override string trackType {
            get {
                return "VirtrualKB";
            }
        }

    }
}
