/*
 * Holds a third-party login result: union, user and open ids, a bind flag and a token.
 */
namespace Student.Entity
{
	public class ThirdpartLoginData
	{
		public string unionId { get; set; }

		public string userId { get; set; }

		public bool bind { get; set; }

		public string openId { get; set; }

		public string token { get; set; }
	}
}
