/*
 * Login user data: code, ticket and userid come from JSON, while UserName, RealName and Password
 * are JsonIgnore and are set only in code.
 */
using Newtonsoft.Json;

namespace DigiBook.LANTEVAN.Entitys
{
    public class UserModel
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("ticket")]
        public string Ticket { get; set; }

        [JsonProperty("userid")]
        public string UserId { get; set; }

        [JsonIgnore]
        public string UserName { get; set; }
        [JsonIgnore]
        public string RealName { get; set; }
        [JsonIgnore]
        public string Password { get; set; }

    }
}
