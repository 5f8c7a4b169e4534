/*
 * Generic response envelope: an integer code, a message and a payload of type T under "data".
 */
using Newtonsoft.Json;

namespace Student.Entity
{
    public class RespBase<T>
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public T Data { get; set; }
    }
}
