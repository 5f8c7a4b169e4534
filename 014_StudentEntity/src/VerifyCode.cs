/*
 * Carries a captcha image string and the id that identifies that captcha.
 */
using Newtonsoft.Json;

namespace Student.Entity
{
	public class VerifyCode
	{
		[JsonProperty("imageString")]
		public string ImageString { get; set; }

		[JsonProperty("captchaId")]
		public string CaptchaId { get; set; }
	}
}
