/*
 * Device and install description sent as JSON with camelCase keys. ClientType is the only integer;
 * every other field, including times, version and identifiers, travels as an unparsed string.
 */
using Newtonsoft.Json;
using System;

namespace DigiBook.Entity
{
    public class TerminalInfo
    {
        /// <summary>
        /// Integer client kind; no values are defined here.
        /// </summary>
        [JsonProperty("clientType")]
        public int ClientType { get; set; }

        [JsonProperty("eqtBrand")]
        public string EqtBrand { get; set; }

        [JsonProperty("eqtType")]
        public string EqtType { get; set; }

        [JsonProperty("firstRunTime")]
        public string FirstRunTime { get; set; }

        [JsonProperty("imei")]
        public string Imei { get; set; }

        [JsonProperty("installTime")]
        public string InstallTime { get; set; }

        [JsonProperty("osVersion")]
        public string OsVersion { get; set; }

        [JsonProperty("partnerId")]
        public string PartnerId { get; set; }

        [JsonProperty("uuid")]
        public string Uuid { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }
    }
}
