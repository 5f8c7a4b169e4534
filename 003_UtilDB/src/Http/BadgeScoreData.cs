using Newtonsoft.Json;

namespace Util
{
    /// <summary>
    /// Badge/score request for one tracked action (BuryDataApi.PostBadgeData).
    /// </summary>
    public class BadgeScoreDataReq
    {
        [JsonProperty("actionKey")]
        public string ActionKey { get; set; }

        [JsonProperty("userId")]
        public string UserId { get; set; }
    }

    /// <summary>
    /// Badge/score reply: flags are 1 for yes.
    /// </summary>
    public class BadgeScoreDataResp
    {
        [JsonProperty("isUnlockNewBadge")]
        public int IsUnlockNewBadge { get; set; }

        [JsonProperty("isScorePopupDisplay")]
        public int IsScorePopupDisplay { get; set; }

        [JsonProperty("addScore")]
        public int AddScore { get; set; }

        [JsonProperty("addScoreTips")]
        public string AddScoreTips { get; set; }
    }
}
