using Newtonsoft.Json;

namespace Rostrum.Entity
{
    /// <summary>
    /// 图片验证码
    /// </summary>
    public class VerifyCode
    {
        /// <summary>
        /// 图片 Base64
        /// </summary>
        [JsonProperty("imageString")]
        public string ImageString { get; set; }

        /// <summary>
        /// 验证码ID
        /// </summary>
        [JsonProperty("captchaId")]
        public string CaptchaId { get; set; }
    }
}
