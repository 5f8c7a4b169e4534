/*
 * Declares three data-track records, Timer, TimerCountDown and TimerCount, which differ only in
 * their attribute values and trackType constant; each one serializes its action time under date1.
 */
using DigiBook.Entity.Attributes;
using DigiBook.Entity.DataTrack;
using Newtonsoft.Json;

namespace Rostrum.Entity.DataTrack{
    /// <summary>
    /// 倒计时开始
    /// </summary>
    [DataTrack(ActionType = "click_timerEntry", LocalType = "Timer")]
    public class Timer : RecOnceBase {

        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        /// <summary>
        /// The string is kept equal to the attribute's LocalType, here and in the two classes
        /// below, and JsonIgnore leaves it out of the JSON.
        /// </summary>
        [JsonIgnore]
        public override string trackType {
            get {
                return "Timer";
            }
        }
    }

    /// <summary>
    /// 倒计时结束
    /// </summary>
    [DataTrack(ActionType = "click_timerCountDown", LocalType = "TimerCountDown")]
    public class TimerCountDown : RecOnceBase {

        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        [JsonIgnore]
        public override string trackType {
            get {
                return "TimerCountDown";
            }
        }
    }

    /// <summary>
    ///  计时器结束
    /// </summary>
    [DataTrack(ActionType = "click_timerCount", LocalType = "TimerCount")]
    public class TimerCount : RecOnceBase {

        /// <summary>
        /// Uses the same date1 key as the other two timer records.
        /// </summary>
        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        [JsonIgnore]
        public override string trackType {
            get {
                return "TimerCount";
            }
        }
    }
}
