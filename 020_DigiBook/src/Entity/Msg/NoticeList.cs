/*
 * Paged notice envelope. Count, limit, page and total are strings that callers must parse, and
 * Data stays null when "data" is missing.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DigiBook.Entity.Msg
{
    public class NoticeList
    {
        [JsonProperty("code")]
        public int Code { get; set; }

        [JsonProperty("count")]
        public string Count { get; set; }

        [JsonProperty("limit")]
        public string Limit { get; set; }

        [JsonProperty("page")]
        public string Page { get; set; }

        [JsonProperty("total")]
        public string Total { get; set; }

        [JsonProperty("data")]
        public List<NoticeData> Data { get; set; }
    }
}
