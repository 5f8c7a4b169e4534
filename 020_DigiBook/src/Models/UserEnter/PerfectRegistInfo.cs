/*
 * Describes a call that completes a user's registration details. The Request holds the user's
 * uuid, user type, study section, school, grade and curriculum list, each mapped to a JSON name.
 * The Response's body class declares no fields, so nothing is read from a reply's body.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.UserEnter
{
    public class PerfectRegistInfo
    {
        /// <summary>
        /// 完善注册信息
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodPatch, IServicePublic, IDataTypeQuery
        {
            /// <summary>
            /// 用户uuid
            /// </summary>
            [JsonProperty("uuid")]
            public string Uuid { get; set; }
            /// <summary>
            /// 用户类型
            /// </summary>
            [JsonProperty("userType")]
            public string UserType { get; set; }
            /// <summary>
            /// 学段：1小学、2初中、3高中
            /// </summary>
            [JsonProperty("studySection")]
            public string StudySection { get; set; }
            /// <summary>
            /// 学校uuid
            /// </summary>
            [JsonProperty("schoolId")]
            public string schoolId { get; set; }
            /// <summary>
            /// 年级
            /// </summary>
            [JsonProperty("grade")]
            public string Grade { get; set; }
            /// <summary>
            /// 课程uuid列表，多个用逗号隔开
            /// </summary>
            [JsonProperty("curriculumIds")]
            public string CurriculumIds { get; set; }

            /// <summary>
            /// Ignored by JSON serialization, so it is not sent as a query value. It only ties the
            /// request to its Response type.
            /// </summary>
            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url
            {
                get
                {
                    // Returned with the {{host}} token left in place, since nothing in this class
                    // substitutes it.
                    return "{{host}}/v1/userEnter/perfectRegistInfo";
                }
            }
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
            }
        }
    }
}
