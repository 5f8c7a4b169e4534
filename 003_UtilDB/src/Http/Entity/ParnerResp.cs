using Newtonsoft.Json;

namespace Util.Http.Entity
{
    /// <summary>
    /// A partner platform's sign-in reply handed over by the host (DigiSDKContext.Login):
    /// the person it names and the ticket it issued.
    /// </summary>
    public class ParnerResp
    {
        [JsonProperty("personId")]
        public string PersonId { get; set; }

        [JsonProperty("ticket")]
        public string Ticket { get; set; }
    }
}
