/*
 * Response body with a numeric code and a message text.
 */
using Newtonsoft.Json;

namespace DigiBook.Entity.Msg
{
    public class ReadResp
    {
        [JsonProperty("code")]
        public int Code { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
