/*
 * Carries the result of a third-party login: whether the account is bound, the matching user ids,
 * and a list of user records with names and token ids.
 */
using System.Collections.Generic;

namespace Rostrum.Entity
{
    public class ThirdpartLoginData
    {
        public List<UserInfo> userInfo { get; set; }

        public string unionId { get; set; }

        public List<string> userId { get; set; }

        public bool bind { get; set; }

        public string openId { get; set; }

        public string type { get; set; }

        public string message { get; set; }

        public int interval { get; set; }
    }

    public class UserInfo
    {
        public string realName { get; set; }

        public string identityCard { get; set; }

        public string tokenId { get; set; }
    }
}
