/*
 * Describes the DELETE call that removes one note record by uuid, with an empty reply model.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.DataRecord
{
    /// <summary>
    /// 删除做笔记
    /// </summary>
    public class DeleteExample
    {
        public class Request : RequestBase, IPlatformApplication, IMethodDelete, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// 笔记记录
            /// </summary>
            [JsonProperty("uuid")]
            public string Uuid { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            /// <summary>
            /// Same path as MoveExample; only the DELETE method declared on the class tells the two
            /// apart.
            /// </summary>
            internal override string Url => "{{host}}/api/v1/bookInsert";
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
            }
        }
    }
}
