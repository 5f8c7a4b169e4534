/*
 * Defines the login request body and the per-role authorization entry returned for a user.
 * UserAuth reads several numbers as nullable ints and exposes non-null versions that substitute a
 * default when the JSON omits them: -1 for orgType, stage and grade, and 0 for useState. Account
 * reads RoleId, OrgType, auditCode and IsCurrentRole from these entries to derive its role-based
 * properties.
 */
using Newtonsoft.Json;

namespace Rostrum.Entity
{
    public class LoginInfo
    {

        [JsonProperty("username")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("appId")]
        public string AppId { get; set; }

        /// <summary>
        /// 验证码
        /// </summary>
        [JsonProperty("captcha")]
        public string Captcha { get; set; }

        /// <summary>
        /// 验证码ID
        /// </summary>
        [JsonProperty("captchaId")]
        public string CaptchaId { get; set; }

        /// <summary>
        /// PC端还是web
        /// </summary>
        [JsonProperty("clientType")]
        public string ClientType { get; set; }
    }

    public class UserAuth
    {
        [JsonProperty("uuid")]
        public string Uuid { get; set; }

        [JsonProperty("orgId")]
        public string OrgId { get; set; }

        [JsonProperty("orgType")]
        public int? OrgTypeObj { get; set; }

        /// <summary>
        /// Get-only, so Newtonsoft writes it as OrgType beside orgType when serializing but skips
        /// it when reading. The -1 fallback keeps entries without orgType out of
        /// Account.ClassUserAuths, which selects the value 2.
        /// </summary>
        public int OrgType
        {
            get
            {
                if (this.OrgTypeObj.HasValue)
                {
                    return this.OrgTypeObj.Value;
                }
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

        /// <summary>
        /// Same fallback pattern as OrgType: a null stage becomes -1, so -1 means absent rather
        /// than a real stage.
        /// </summary>
        public int Stage
        {
            get
            {
                if (!this.StageObj.HasValue)
                {
                    return -1;
                }
                return this.StageObj.Value;
            }
        }

        [JsonProperty("province")]
        public string Province { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("district")]
        public string District { get; set; }

        [JsonProperty("grade")]
        public int? GradeObj { get; set; }

        public int Grade
        {
            get
            {
                if (this.GradeObj.HasValue)
                {
                    return this.GradeObj.Value;
                }
                return -1;
            }
        }

        /// <summary>
        /// 0 正常
        /// </summary>
        [JsonProperty("useState")]
        public int? UseStateObj { get; set; }

        /// <summary>
        /// Unlike the others, an absent useState reads as 0, the value documented as normal, so a
        /// missing state is treated as normal.
        /// </summary>
        public int UseState
        {
            get
            {
                if (this.UseStateObj.HasValue)
                {
                    return this.UseStateObj.Value;
                }
                return 0;
            }
        }

        /// <summary>
        /// Has no JsonProperty, so its JSON name is IsCurrentRole. Account.UserType takes the first
        /// entry where this is true as the active role.
        /// </summary>
        public bool IsCurrentRole { get; set; }
    }
}
