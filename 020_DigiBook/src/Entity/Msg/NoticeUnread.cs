/*
 * Unread counts. The JSON object keyed "0", "1" and "2" is mapped onto three named integer
 * counters in NoticeUnreadData.
 */
using Newtonsoft.Json;

namespace DigiBook.Entity.Msg
{
    public class NoticeUnreadData
    {
        [JsonProperty("0")]
        public int NoticeCount { get; set; }

        [JsonProperty("1")]
        public int EduCount { get; set; }

        [JsonProperty("2")]
        public int ComCount { get; set; }
    }

    public class NoticeUnread
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("data")]
        public NoticeUnreadData Data { get; set; }
     }
}
