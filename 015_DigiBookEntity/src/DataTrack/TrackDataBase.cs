using Newtonsoft.Json;

namespace DigiBook.Entity.DataTrack
{
    /// <summary>
    /// 数据统计
    /// </summary>
    public class TrackDataBase
    {
        /// <summary>
        /// 学生用户 ID
        /// </summary>
        [JsonProperty("userId")]
        public string UserId { get; set; }

        /// <summary>
        /// 身份角色: 学生,老师
        /// </summary>
        [JsonProperty("userRole")]
        public string UserRole { get; set; }

        /// <summary>
        /// 动作类型: click,screenshot,jump,share,copy,finish,exit
        /// </summary>
        [JsonProperty("actionType")]
        public string ActionType { get; set; }

        /// <summary>
        /// 班级
        /// </summary>
        [JsonProperty("classes")]
        public string Classes { get; set; }

        /// <summary>
        /// 年级
        /// </summary>
        [JsonProperty("grade")]
        public string Grade { get; set; }

        /// <summary>
        /// 科目
        /// </summary>
        [JsonProperty("subject")]
        public string Subject { get; set; }

        /// <summary>
        /// 教材柜登录后的token，用于访问其它服务
        /// </summary>
        [JsonProperty("sessionId")]
        public string Token { get; set; }
    }
}
