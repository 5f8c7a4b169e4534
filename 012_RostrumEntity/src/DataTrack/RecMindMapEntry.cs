/*
 * Declares a data-track record that serializes its action time under the JSON key date1.
 */
using DigiBook.Entity.Attributes;
using DigiBook.Entity.DataTrack;
using Newtonsoft.Json;

namespace Rostrum.Entity.DataTrack {
    /// <summary>
    /// 思维导图
    /// </summary>
    [DataTrack(ActionType = "mind_mapEntry", LocalType = "ClickMindMap")]
    public class RecMindMapEntry : RecOnceBase {

        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        /// <summary>
        /// Returns the same string as the attribute's LocalType, and JsonIgnore keeps it out of the
        /// JSON.
        /// </summary>
        [JsonIgnore]
        public override string trackType {
            get {
                return "ClickMindMap";
            }
        }
    }
}
