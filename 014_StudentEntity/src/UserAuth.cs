/*
 * Describes one role a user holds in an organization, as read from JSON. Optional numbers arrive
 * as nullable ...Obj properties. Matching get-only wrappers turn a missing value into a fixed
 * default, so callers can compare plain ints. UserAuthModel wraps a list of these.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Student.Entity
{
    public class UserAuth
    {
        [JsonProperty("uuid")]
        public string Uuid { get; set; }
        [JsonProperty("orgId")]
        public string OrgId { get; set; }
        [JsonProperty("orgType")]
        public int? OrgTypeObj { get; set; }
        /// <summary>
        /// Returns -1 when orgType is absent or null. The wrappers have no setter, so reading JSON
        /// never fills them.
        /// </summary>
        public int OrgType
        {
            get
            {
                if (OrgTypeObj.HasValue)
                    return OrgTypeObj.Value;
                return -1;
            }
           
        }
        [JsonProperty("orgName")]
        public string OrgName { get; set; }
        [JsonProperty("auditCode")]
        public int? auditCode { get; set; }
        [JsonProperty("userId")]
        public string UserId { get; set; }
        [JsonProperty("userName")]
        public string UserName { get; set; }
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
        [JsonProperty("urls")]
        public string Urls { get; set; }
        [JsonProperty("stage")]
        public int? StageObj { get; set; }
        [JsonProperty("province")]
        public string Province { get; set; }
        [JsonProperty("city")]
        public string City { get; set; }
        [JsonProperty("district")]
        public string District { get; set; }
        /// <summary>
        /// A missing stage reads as -1, as Grade below does.
        /// </summary>
        public int Stage
        {
            get {
                if (!StageObj.HasValue)
                    return -1;
                return StageObj.Value;
            }
        }
        [JsonProperty("grade")]
        public int? GradeObj { get; set; }
        public int Grade
        {
            get
            {
                if (GradeObj.HasValue)
                    return GradeObj.Value;
                return -1;
            }
        }
        [JsonProperty("useState")]
        public int? UseStateObj { get; set; }
        /// <summary>
        /// Unlike the other wrappers, a missing useState reads as 0, not -1.
        /// </summary>
        public int UseState
        {
            get {
                if (UseStateObj.HasValue)
                    return UseStateObj.Value;
                return 0;
            }
        }
        /// <summary>
        /// Has no JsonProperty, so Json.NET maps it by its property name; StudentAccount.UserType
        /// uses it to pick the active role.
        /// </summary>
        public bool IsCurrentRole { get; set; }

        public bool isBeginClass { get; set; }
        public string teacherName { get; set; }
    }

    /// <summary>
    /// Wraps a role list, keyed by the property name userAuths.
    /// </summary>
    public class UserAuthModel
    {
        public List<UserAuth> userAuths { get; set; }
    }
}
