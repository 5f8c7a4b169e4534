using Newtonsoft.Json;

namespace Util.Http.Model
{
    /// <summary>
    /// The server's reply envelope; code 200 is success.
    /// </summary>
    public class ResultInfo<T>
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public T Data { get; set; }
    }
}
