/*
 * Describes one request and its reply for the myClass endpoint. Request carries a class id and a
 * list of student ids and supplies the endpoint address through Url. Response wraps an empty body
 * in ResponseBase.
 */
namespace DigiBook.Models.MyClass
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    /// <summary>
    /// 发重版需求-1318-班级管理-学生列表-删除
    /// </summary>
    public class DeleteStudent
    {

        public class Request : RequestBase, IPlatformApplication, IMethodPatch, IServiceApi, IDataTypeBodyForm
        {
            /// <summary>
            /// 班级id
            /// </summary>
            [JsonProperty("classId")]
            public string ClassId { get; set; }
            /// <summary>
            /// 学生id
            /// </summary>
            [JsonProperty("studentId")]
            public List<string> StudentIds { get; set; }
            [JsonIgnore]
            public Response RespType { get; set; }
            internal override string Url
            {
                get
                {
                    return "{{host}}/api/v1/myClass";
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
