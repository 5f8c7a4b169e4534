/*
 * Records one saved login (name, password, token) with a login time kept as a millisecond
 * timestamp string, and orders such records through CompareTo. The constructor and UpdateTime both
 * stamp the current UTC time, so refreshing a record moves it ahead of older ones in a sort.
 */
using Newtonsoft.Json;
using System;

namespace Student.Entity
{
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
        /// A null argument, a non-LoginInfoModel argument or a date that fails to parse all yield
        /// 1. Otherwise the result orders records by their timestamps, latest first.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null) return 1;
            try
            {
                // A non-LoginInfoModel argument leaves logModel null, so the next line throws and
                // the catch returns 1.
                LoginInfoModel logModel = obj as LoginInfoModel;
                long objDate = long.Parse(logModel.LoginDate);
                long mDate = long.Parse(LoginDate);
                // Example: this record at 100 and obj at 200 gives 200.CompareTo(100) = 1, which
                // places this after obj.
                return objDate.CompareTo(mDate);
            }
            catch (Exception)
            {
                return 1;
            }
        }
    }
}
