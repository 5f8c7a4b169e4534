/*
 * Maps a reply with msg, state and a result key deserialized into UserModel as LoginData.
 */
using Newtonsoft.Json;

namespace DigiBook.LANTEVAN.Entitys
{
    class ResultModel
    {
        [JsonProperty("msg")]
        public string Message { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }

        [JsonProperty("result")]
        public UserModel LoginData { get; set; }
    }
}
