/*
 * Three one-shot blackboard records cover opening the blackboard, inserting textbook PDF content
 * and using the focus pen. They differ only in their DataTrack tags and type strings. Each sends
 * its event time as date1 and inherits the user fields from TrackDataBase.
 */
using DigiBook.Entity.Attributes;
using Newtonsoft.Json;

namespace DigiBook.Entity.DataTrack
{
    /// <summary>
    /// 打开黑板
    /// </summary>
    [DataTrack(ActionType = "virtual_blackboard_analyse", LocalType = "OpenBlackboard")]
    public class RecOpenBlackboard : RecOnceBase
    {
        /// <summary>
        /// 行为的触发时间
        /// </summary>
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }
        /// <summary>
        /// Returns the same string as the attribute's LocalType and is left out of the JSON.
        /// </summary>
        [JsonIgnore]
        public override string trackType => "OpenBlackboard";
    }

    /// <summary>
    /// [黑板]插入教材（PDF）行为
    /// </summary>
    [DataTrack(ActionType = "focusing_insert_blackboard_analyse", LocalType = "FoucInsertBlackboard")]
    public class RecFoucInsertBlackboard : RecOnceBase
    {
        /// <summary>
        /// 行为的触发时间
        /// </summary>
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }
        [JsonIgnore]
        public override string trackType => "FoucInsertBlackboard";
    }

    /// <summary>
    /// [黑板]聚焦画笔工具的行为
    /// </summary>
    [DataTrack(ActionType = "focusing_analyse", LocalType = "Focusing")]
    public class RecFocusing : RecOnceBase
    {
        /// <summary>
        /// 行为的触发时间
        /// </summary>
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        /// <summary>
        /// Same pattern: the type string equals the LocalType "Focusing".
        /// </summary>
        [JsonIgnore]
        public override string trackType => "Focusing";
    }
}
