/*
 * One notice record. IsRead and Attribution arrive as integers, and SendTime stays a raw string
 * with no date parsing.
 */
using Newtonsoft.Json;

namespace DigiBook.Entity.Msg
{
    public class NoticeData
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("attribution")]
        public int Attribution { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }

        [JsonProperty("remark")]
        public string Remark { get; set; }

        [JsonProperty("senderName")]
        public string SenderName { get; set; }

        [JsonProperty("isRead")]
        public int IsRead { get; set; }

        [JsonProperty("sendTime")]
        public string SendTime { get; set; }

        [JsonProperty("ncid")]
        public string Ncid { get; set; }
    }
}
