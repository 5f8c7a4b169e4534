using System;

using Newtonsoft.Json;

namespace Rostrum.Entity
{
    /// <summary>
    /// Remembered login entry. LoginDate holds UTC milliseconds since 1970, stored as a string.
    /// </summary>
    public class LoginInfoModel : IComparable
    {
        [JsonProperty("user_name")]
        public string UserName { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("login_date")]
        public string LoginDate { get; set; }

        /// <summary>
        /// Stamps the entry with the current time, so a newly built entry sorts as the latest.
        /// </summary>
        public LoginInfoModel(string name, string pwd, string token)
        {
            this.UserName = name;
            this.Password = pwd;
            this.Token = token;
            this.LoginDate = DateTimeUtil.GetCurrentTimestamp().ToString();
        }

        public void UpdateTime()
        {
            this.LoginDate = DateTimeUtil.GetCurrentTimestamp().ToString();
        }

        /// <summary>
        /// 时间的倒序排列
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null obj counts as this entry being greater.
            if (obj == null)
            {
                return 1;
            }
            try
            {
                // Returns positive when obj's LoginDate is larger, negative when smaller, 0 when equal.
                // Any parse failure, or obj not being a LoginInfoModel, lands in the catch and returns 1.
                return long.Parse((obj as LoginInfoModel).LoginDate).CompareTo(long.Parse(LoginDate));
            }
            catch (Exception)
            {
                return 1;
            }
        }
    }
}
