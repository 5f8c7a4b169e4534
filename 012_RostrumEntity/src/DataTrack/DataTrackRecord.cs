/*
 * Declares click-tracking records, one class per client action. Each derives from RecOnceBase and
 * carries a DataTrack attribute that pairs a LocalType with an ActionType. Every class does the
 * same two things: it maps ActionTime to the JSON key date1, and its trackType returns the same
 * string as its attribute's LocalType. A new action follows the same pattern with its own class,
 * attribute pair and matching trackType string.
 */
using DigiBook.Entity.Attributes;
using DigiBook.Entity.DataTrack;

using Newtonsoft.Json;

namespace Rostrum.Entity.DataTrack
{
    /// <summary>
    /// 客户端-操作
    /// </summary>
    [DataTrack(LocalType = "ClickRollCall", ActionType = "call_click")]
    public class RecCallClick : RecOnceBase
    {
        /// <summary>
        /// Overridden to give the inherited long timestamp the JSON name date1.
        /// </summary>
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        /// <summary>
        /// JsonIgnore keeps this out of the payload. The string must equal the attribute's
        /// LocalType, here ClickRollCall, so a rename of either must be applied to both.
        /// </summary>
        [JsonIgnore]
        public override string trackType { get { return "ClickRollCall"; } }
    }

    /// <summary>
    /// 客户端-操作
    /// </summary>
    [DataTrack(LocalType = "ClickToolBox", ActionType = "treasure_chestEntry")]
    public class RecClickToolBox : RecOnceBase
    {
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        [JsonIgnore]
        public override string trackType { get { return "ClickToolBox"; } }
    }

    /// <summary>
    /// 客户端-操作
    /// </summary>
    [DataTrack(LocalType = "ClikAIpreparation", ActionType = "ai_LessonDesignEntry_click")]
    public class RecClikAIpreparation : RecOnceBase
    {
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        /// <summary>
        /// Spelled Clik as in the attribute's LocalType; the two strings must match character for
        /// character.
        /// </summary>
        [JsonIgnore]
        public override string trackType { get { return "ClikAIpreparation"; } }
    }

    /// <summary>
    /// 客户端-操作
    /// </summary>
    [DataTrack(LocalType = "Clikwordlearning", ActionType = "Single_word_learning")]
    public class RecClikwordlearning : RecOnceBase
    {
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        [JsonIgnore]
        public override string trackType { get { return "Clikwordlearning"; } }
    }

    /// <summary>
    /// 客户端-操作
    /// </summary>
    [DataTrack(LocalType = "ClikIseed", ActionType = "Seed_of_love")]
    public class RecClikIseed : RecOnceBase
    {
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        [JsonIgnore]
        public override string trackType { get { return "ClikIseed"; } }
    }
    /// <summary>
    /// 客户端-操作
    /// </summary>
    [DataTrack(LocalType = "ClikOffClass", ActionType = "class_over")]
    public class RecClikOffClass : RecOnceBase
    {
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        /// <summary>
        /// As in the other classes, the returned name repeats the LocalType ClikOffClass, while the
        /// ActionType class_over appears only in the attribute.
        /// </summary>
        [JsonIgnore]
        public override string trackType { get { return "ClikOffClass"; } }
    }
    /// <summary>
    /// 客户端-操作
    /// </summary>
    [DataTrack(LocalType = "ClikResourceCenter", ActionType = "resource_center")]
    public class RecClikResourceCenter : RecOnceBase
    {
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        [JsonIgnore]
        public override string trackType { get { return "ClikResourceCenter"; } }
    }
    /// <summary>
    /// 客户端-操作
    /// </summary>
    [DataTrack(LocalType = "ClikClassPrepare", ActionType = "lesson_preparation_center")]
    public class RecClikClassPrepare : RecOnceBase
    {
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        [JsonIgnore]
        public override string trackType { get { return "ClikClassPrepare"; } }
    }
    /// <summary>
    /// 客户端-操作
    /// </summary>
    [DataTrack(LocalType = "ClikTaskCentre", ActionType = "task_center_analyse")]
    public class RecClikTaskCentre : RecOnceBase
    {
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        [JsonIgnore]
        public override string trackType { get { return "ClikTaskCentre"; } }
    }
    /// <summary>
    /// 客户端-操作
    /// </summary>
    [DataTrack(LocalType = "ClickEduResearch", ActionType = "teaching_and_research_world")]
    public class RecEduResearch : RecOnceBase
    {
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        /// <summary>
        /// The class name differs from its LocalType, but trackType still returns the LocalType
        /// string ClickEduResearch, not the class name.
        /// </summary>
        [JsonIgnore]
        public override string trackType { get { return "ClickEduResearch"; } }
    }
}
