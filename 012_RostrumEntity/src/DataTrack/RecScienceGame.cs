/*
 * Declares a data-track record whose JSON holds two strings under str1 and str2 and its action
 * time under date1.
 */
using DigiBook.Entity.Attributes;
using DigiBook.Entity.DataTrack;
using Newtonsoft.Json;

namespace Rostrum.Entity.DataTrack {
    [DataTrack(ActionType = "oauth2", LocalType = "RecScienceGame")]
    public  class RecScienceGame : RecOnceBase {

        //游戏名称
        [JsonProperty("str1")]
        public string str1 { get; set; }

        //游戏结果
        [JsonProperty("str2")]
        public string str2 { get; set; }

        [JsonProperty("date1")]
        public override long ActionTime { get; set; }

        /// <summary>
        /// Returns the attribute's LocalType value, and JsonIgnore leaves it out of the JSON.
        /// </summary>
        [JsonIgnore]
        public override string trackType {
            get {
                return "RecScienceGame";
            }
        }

    }
}
