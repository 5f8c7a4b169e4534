/*
 * Holds one entry of an account's "userAuths" JSON array. Account picks the entry whose
 * IsCurrentRole is set and keeps the entries whose OrgType is 2.
 */
using Newtonsoft.Json;

namespace Util.Http.Entity
{
    /// <summary>
    /// One role of a user in an organisation (same shape as Rostrum.Entity.UserAuth).
    /// </summary>
    public class UserAuth
    {
        [JsonProperty("uuid")]
        public string Uuid { get; set; }

        [JsonProperty("orgId")]
        public string OrgId { get; set; }

        /// <summary>
        /// Nullable, so an absent or null "orgType" stays distinguishable from a real value.
        /// </summary>
        [JsonProperty("orgType")]
        public int? OrgTypeObj { get; set; }

        public int OrgType
        {
            // An absent or null org type becomes -1, which never matches the class filter on 2.
            get { return OrgTypeObj ?? -1; }
        }

        [JsonProperty("orgName")]
        public string OrgName { get; set; }

        [JsonProperty("auditCode")]
        public int? auditCode { get; set; }

        [JsonProperty("roleId")]
        public string RoleId { get; set; }

        [JsonProperty("roleName")]
        public string RoleName { get; set; }

        [JsonProperty("classId")]
        public string ClassId { get; set; }

        [JsonProperty("className")]
        public string ClassName { get; set; }

        [JsonProperty("curriId")]
        public string CurriId { get; set; }

        [JsonProperty("curriName")]
        public string CurriName { get; set; }

        [JsonProperty("grade")]
        public int? GradeObj { get; set; }

        public int Grade
        {
            // For example, {"grade":null} or no grade at all gives -1.
            get { return GradeObj ?? -1; }
        }

        /// <summary>
        /// Defaults to false when absent. Account takes the first entry where this is true.
        /// </summary>
        [JsonProperty("isCurrentRole")]
        public bool IsCurrentRole { get; set; }
    }
}
