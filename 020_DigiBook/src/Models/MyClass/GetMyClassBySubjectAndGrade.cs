/*
 * Describes the getMyClass request and its reply. Request has no fields of its own and only
 * supplies the endpoint address. Response unpacks a body holding a list of class records, each
 * with ids for itself, its head teacher and its school, plus stage, grade, a class label and two
 * time stamps kept as strings.
 */
namespace DigiBook.Models.MyClass
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// 获取班级信息
    /// </summary>
    public class GetMyClassBySubjectAndGrade
    {
        /// <summary>
        /// 请求参数
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServiceApi, IDataTypeQuery
        {
            internal override string Url
            {
                get
                {
                    return "{{host}}/api/v1/class/getMyClass";
                }
            }
            [JsonIgnore]
            public Response RespType { get; set; }
        }
        /// <summary>
        /// 响应参数
        /// </summary>
        public class Response : ResponseBase<Response.RespBody>
        {
            /// <summary>
            /// 任教班级
            /// </summary>
            public class RespBody
            {
                [JsonProperty("list")]
                public List<List> List { get; set; }
            }
            public class List
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }
                [JsonProperty("headTeacherId")]
                public string HeadTeacherId { get; set; }
                [JsonProperty("schoolId")]
                public string SchoolId { get; set; }
                [JsonProperty("stageBy")]
                public int? StageBy { get; set; }
                [JsonProperty("gradeBy")]
                public int? GradeBy { get; set; }
                [JsonProperty("clazzBy")]
                public string ClazzBy { get; set; }
                [JsonProperty("createdTime")]
                public string CreatedTime { get; set; }
                [JsonProperty("enterHigherTime")]
                public string EnterHigherTime { get; set; }
            }
        }
    }

}
