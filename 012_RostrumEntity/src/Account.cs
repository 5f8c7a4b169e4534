/*
 * Models a user account as exchanged in JSON, plus client-only flags that JsonIgnore keeps out of
 * serialization. Several computed properties read UserAuths, a list of UserAuth entries. UserType
 * maps the entry flagged IsCurrentRole to a number. IsClassAudited checks for teacher-like roles
 * or an audit code of 1. ClassUserAuths keeps the entries whose OrgType is 2. All three are
 * recomputed on every read, so they follow any later change to UserAuths.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Rostrum.Entity
{
    public class Account
    {
        /// <summary>
        /// Ignored by JSON in both directions, so the token is only set and read by code.
        /// </summary>
        [JsonIgnore]
        public string Token { get; set; }

        [JsonProperty("uuid")]
        public string Uuid { get; set; }

        [JsonProperty("username")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("functionListMap")]
        public List<functionListMapModel> functionListMap { get; set; } = new List<functionListMapModel>();

        /// <summary>
        /// 真实姓名
        /// </summary>
        private string realName;

        [JsonProperty("realName")]
        public string RealName
        {
            get
            {
                return realName;
            }
            set
            {
                // A null assignment, including a JSON null, stores the fixed default name instead,
                // so after any set the getter does not return null; before the first set the
                // backing field is still null.
                realName = value ?? "老师";
            }
        }

        [JsonProperty("isAdmin")]
        public string IsAdmin { get; set; }

        [JsonProperty("avatarUrl")]
        public string AvatarUrl { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("sex")]
        public string Sex { get; set; }

        [JsonProperty("grade")]
        public string Grade { get; set; }

        [JsonProperty("userAuths")]
        public List<UserAuth> UserAuths { get; set; }

        /// <summary>
        /// 账号状态
        /// </summary>
        [JsonProperty("useState")]
        public int UseState { get; set; }

        [JsonProperty("passwordChange")]
        public int PasswordChange { get; set; }

        [JsonProperty("telephone")]
        public string Telephone { get; set; }

        [JsonProperty("sixId")]
        public string SixDigitId { get; set; }

        /// <summary>
        /// 是否新登录
        /// </summary>
        [JsonIgnore]
        public bool IsNewLogin { get; set; }

        [JsonIgnore]
        public bool IsDownloadBook { get; set; }

        [JsonIgnore]
        public bool TokenExpired { get; set; }
        #region 超级备课
        /// <summary>
        /// 记录用户输入的用户名
        /// </summary>
        [JsonIgnore]
        public string InputUserName { get; set; }


        /// <summary>
        /// Ai备课 用户类型 存储自己
        /// </summary>
        [JsonIgnore]
        public int UserType
        {
            get
            {
                // An account with no auth entries gets user type 0, the same value a student gets.
                if (UserAuths == null || UserAuths.Count == 0)
                {
                    return 0;
                }
                // Only the first entry with IsCurrentRole set decides the result, and role ids are
                // compared exactly, without trimming. For example, a current role of appchushen
                // returns 3, and an unrecognized current role returns 100.
                foreach (UserAuth ua in UserAuths)
                {
                    if (ua.IsCurrentRole)
                    {
                        if (ua.RoleId == "teacher")
                        {
                            return 1;
                        }
                        else if (ua.RoleId == "student")
                        {
                            return 0;
                        }
                        else if (ua.RoleId == "appbianji")
                        {
                            return 2;
                        }
                        else if (ua.RoleId == "appchushen")
                        {
                            return 3;
                        }
                        else if (ua.RoleId == "appzhongshen")
                        {
                            return 4;
                        }
                        else if (ua.RoleId == "machine-test")
                        {
                            return 5;
                        }
                        else
                        {
                            return 100;
                        }
                    }
                }
                // Reached when no entry is marked current, which also yields 0.
                return 0;
            }
        }

        /// <summary>
        /// Ai备课 ClassUserAuths用户是否要进行班级审核
        /// </summary>
        [JsonIgnore]
        public bool IsClassAudited
        {
            get
            {
                bool value = false;
                if (this.UserAuths == null)
                {
                    return value;
                }
                // A teacher or editor-type role anywhere in the list returns true at once. Role
                // ids are trimmed here, so a padded id such as " teacher " still matches.
                foreach (var item in this.UserAuths)
                {
                    //查看是否有老师角色或者其他端角色
                    if (item.RoleId.Trim() == "teacher" || item.RoleId.Trim() == "appbianji" || item.RoleId.Trim() == "appchushen" || item.RoleId.Trim() == "appzhongshen")
                    {
                        return true;
                    }


                    //班主任或者是其他角色
                    if (item.auditCode == 1)
                    {
                        value = true;
                    }

                }
                return value;
            }
        }

        /// <summary>
        /// Ai备课 班级类型的角色权限信息-隶属班级类型的成员
        /// </summary>
        [JsonIgnore]
        public List<UserAuth> ClassUserAuths
        {
            get
            {
                // A new list is built on every read, so changing the result does not change
                // UserAuths.
                List<UserAuth> Ret = new List<UserAuth>();
                if (UserAuths == null || UserAuths.Count == 0)
                {
                    return Ret;
                }
                //班级类型的角色
                foreach (UserAuth ua in UserAuths)
                {
                    // OrgType is -1 when orgType was absent from the JSON, so such entries are
                    // never included.
                    if (ua.OrgType == 2)
                    {
                        Ret.Add(ua);
                    }
                }
                return Ret;
            }
        }
        #endregion
    }

    public class functionListMapModel
    {
        public string functionKey { get; set; }

        public string functionUrl { get; set; }
    }
}
