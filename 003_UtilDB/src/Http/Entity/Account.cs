using System.Collections.Generic;
using Newtonsoft.Json;

namespace Util.Http.Entity
{
    /// <summary>
    /// The signed-in user of the SDK (same shape as Rostrum.Entity.Account, plus the role and
    /// subject the hosts set and the six-digit id under the name the SDK reads).
    /// </summary>
    public class Account
    {
        /// <summary>
        /// Not part of the account JSON; set from the login reply.
        /// </summary>
        [JsonIgnore]
        public string Token { get; set; }

        [JsonProperty("uuid")]
        public string Uuid { get; set; }

        [JsonProperty("username")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("realName")]
        public string RealName { get; set; }

        [JsonProperty("sixId")]
        public string sixId { get; set; }

        [JsonProperty("userAuths")]
        public List<UserAuth> UserAuths { get; set; }

        /// <summary>
        /// Role id of the current role (set by the host).
        /// </summary>
        [JsonIgnore]
        public string UserRole { get; set; }

        /// <summary>
        /// Subject of the current role (set by the host).
        /// </summary>
        [JsonIgnore]
        public string Subject { get; set; }

        /// <summary>
        /// Org id of the first auth flagged IsCurrentRole (the role the host set); null when there is none.
        /// </summary>
        [JsonIgnore]
        public string OrgId => UserAuths?.Find(a => a.IsCurrentRole)?.OrgId;

        /// <summary>
        /// teacher=1, student=0, appbianji=2, appchushen=3, appzhongshen=4, machine-test=5, any
        /// other role=100, from the first auth flagged IsCurrentRole; 0 when there is none.
        /// </summary>
        [JsonIgnore]
        public int UserType
        {
            get
            {
                UserAuth ua = UserAuths?.Find(a => a.IsCurrentRole);
                if (ua == null)
                    return 0;
                switch (ua.RoleId)
                {
                    case "teacher": return 1;
                    case "student": return 0;
                    case "appbianji": return 2;
                    case "appchushen": return 3;
                    case "appzhongshen": return 4;
                    case "machine-test": return 5;
                    default: return 100;
                }
            }
        }

        /// <summary>
        /// Auths whose org type is 2 (classes), in order; never null.
        /// </summary>
        [JsonIgnore]
        public List<UserAuth> ClassUserAuths
        {
            get { return UserAuths == null ? new List<UserAuth>() : UserAuths.FindAll(ua => ua.OrgType == 2); }
        }
    }
}
