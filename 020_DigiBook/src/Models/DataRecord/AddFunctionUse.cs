/*
 * Describes the POST call that records one use of a named app function, sent as query data, with
 * an empty reply model.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.DataRecord
{
    /// <summary>
    /// 埋点 功能使用
    /// 记录功能使用
    /// </summary>
    public class AddFunctionUse
    {
        /// <summary>
        /// Function is free text, so this request does not restrict it to the listed function
        /// names.
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodPost, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// 功能 阅读  听背 识词 练习
            /// </summary>
            [JsonProperty("function")]
            public string Function { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/bookContentHead/addFunctionUse";
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
            }
        }
    }
}
