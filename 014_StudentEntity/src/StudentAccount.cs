/*
 * Models the signed-in account as read from JSON, plus runtime-only members marked JsonIgnore that
 * are never read from or written to JSON. UserType, IsClassAudited and ClassUserAuths work their
 * result out again on every read by scanning UserAuths. They therefore reflect the list's current
 * contents, and each read costs a pass over it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Student.Entity
{
    public class StudentAccount
    {
        /// <summary>
        /// Never read from or written to JSON, so it holds a value only when code sets it.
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

        [JsonProperty("useState")]
        public int UseState { get; set; }

        [JsonProperty("passwordChange")]
        public int PasswordChange { get; set; }
        [JsonProperty("telephone")]
        public string Telephone { get; set; }
        [JsonProperty("sixId")]
        public string SixDigitId { get; set; }

        //获取自定义打招呼信息
        [JsonIgnore]
        public string Greeting
        {
            get
            {
                // Builds the greeting from RealName plus a fixed suffix; a null RealName yields
                // just the suffix.
                return this.RealName + "同学，你好！";
            }
        }

        /// <summary>
        /// 是否是新登录的，就是点击登录按钮
        /// </summary>
        [JsonIgnore]
        public bool IsNewLogin { get; set; }


        #region 运行时变量
		[JsonIgnore]
		public bool IsDownloadBook { get; set; }
        [JsonIgnore]
        public bool TokenExpired { get; set; }
        [JsonIgnore]
        public string InputUserName { get; set; }
        [JsonIgnore]
        public int UserType
        {
            get
            {
                // No roles at all defaults to 学生.
                if (UserAuths == null || UserAuths.Count == 0)
                {
                    return (int)MemberType.学生;
                }
                // Only the first entry flagged IsCurrentRole decides the type, and later entries
                // are not examined. Example: [student (not current), teacher (current)] returns
                // 教师.
                foreach (UserAuth userA in UserAuths)
                {
                    if (userA.IsCurrentRole)
                    {
                        if(userA.RoleId == "teacher")
                        {
                            return (int)MemberType.教师;
                        }else if (userA.RoleId == "student")
                        {
                            return (int)MemberType.学生;
                        }else if (userA.RoleId == "appbianji")//app编辑
                        {
                            return (int)MemberType.app编辑;
                        }
                        else if(userA.RoleId== "appchushen")
                        {
                            return (int)MemberType.app初审;
                        }else if(userA.RoleId == "appzhongshen")
                        {
                            return (int)MemberType.app终审;
                        }else if(userA.RoleId == "machine-test")
                        {
                            return (int)MemberType.压力测试账号;
                        }
                        else
                        {
                            // A current role with any unlisted RoleId maps to 其它 rather than
                            // falling back to 学生.
                            return (int)MemberType.其它;
                        }

                    }
                }

                // Reached when no entry is flagged current.
                return (int)MemberType.学生;
            }
        }
       
        /// <summary>
        /// 是否有班级角色，而且班级是已开通
        /// </summary>
        [JsonIgnore]
        public bool IsClassAudited
        {
            get
            {
                bool result = false;
                // A null list gives false; an empty list skips the loop and also gives false.
                if (this.UserAuths == null)
                    return result;

                foreach (var item in this.UserAuths)
                {
                    // A match on RoleType.教师 or one of the three editor ids, compared after
                    // trimming, returns true at once, whatever the entry's audit code.
                    if(item.RoleId.Trim()== RoleType.教师 || 
                       item.RoleId.Trim() == "appbianji" || 
                       item.RoleId.Trim() == "appchushen"||
                       item.RoleId.Trim() == "appzhongshen")
                    {
                        return true;
                    }
                    // auditCode is nullable, so an entry with no code never matches. One approved
                    // entry sets the result, but scanning continues because a later entry may
                    // still return true early.
                    if(item.auditCode==(int)StudentApplyAuditStatus.审核通过)
                    {
                        result = true;//班级是开通状态
                    }
                }

                return result;
            }
        }
        [JsonIgnore]
        public List<UserAuth> ClassUserAuths
        {
            get
            {
                // A new list is built on each read, so adding to or removing from it leaves
                // UserAuths unchanged; the UserAuth objects themselves are shared.
                List<UserAuth> result = new List<UserAuth>();
                if(this.UserAuths==null||this.UserAuths.Count==0)
                    return result;
                foreach (var item in this.UserAuths)
                {
                    // OrgType is -1 when the JSON has no orgType, so such entries are never
                    // included.
                    if(item.OrgType== 2)
                    {
                        result.Add(item);
                    }
                }

                return result;
            }
        }
        #endregion
    }
}
