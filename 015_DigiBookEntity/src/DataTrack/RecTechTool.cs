/*
 * One-shot record for clicks on the interaction-tool entrance that sends only its event time,
 * under date1.
 */
using DigiBook.Entity.Attributes;
using Newtonsoft.Json;

namespace DigiBook.Entity.DataTrack
{
    /// <summary>
    /// 技术工具
    /// </summary>
    [DataTrack(ActionType = "interaction_tool_entrance_click_analyse", LocalType = "TechTool")]
    public class RecTechTool : RecOnceBase
    {
        /// <summary>
        /// 行为的触发时间
        /// </summary>
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }
        /// <summary>
        /// Matches the attribute's LocalType and is not serialized.
        /// </summary>
        [JsonIgnore]
        public override string trackType => "TechTool";
    }
}
