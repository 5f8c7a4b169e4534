/*
 * Describes the PATCH call that moves an existing note, named by uuid, to new relative
 * coordinates, with an empty reply model.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.DataRecord
{
    /// <summary>
    /// 移动做笔记坐标
    /// </summary>
    public class MoveExample
    {
        /// <summary>
        /// The coordinates are strings, so no range of relative values is checked here.
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodPatch, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// 笔记记录
            /// </summary>
            [JsonProperty("uuid")]
            public string Uuid { get; set; }

            /// <summary>
            /// 相对坐标x
            /// </summary>
            [JsonProperty("coordinateX")]
            public string CoordinateX { get; set; }

            /// <summary>
            /// 相对坐标y
            /// </summary>
            [JsonProperty("coordinateY")]
            public string CoordinateY { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            /// <summary>
            /// Shares its path with DeleteExample; the PATCH method declared on the class is what
            /// separates them.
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
