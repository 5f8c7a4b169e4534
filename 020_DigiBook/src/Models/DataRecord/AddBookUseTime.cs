/*
 * Describes the POST call that records one use interval of a book by its id and its start and end
 * times, answered by an empty body model.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.DataRecord
{
    /// <summary>
    /// 埋点 书籍使用时长:新增数据
    /// 书籍使用时长统计（初始化）
    /// </summary>
    public class AddBookUseTime
    {
        /// <summary>
        /// Both times are plain strings, so neither their format nor that the start comes before
        /// the end is checked here.
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodPost, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// 书籍ID
            /// </summary>
            [JsonProperty("bookId")]
            public string BookId { get; set; }

            /// <summary>
            /// 开始时间
            /// </summary>
            [JsonProperty("startUseTime")]
            public string StartUseTime { get; set; }

            /// <summary>
            /// 结束时间
            /// </summary>
            [JsonProperty("endUseTime")]
            public string EndUseTime { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/bookContentHead/addBookUseTime";
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            /// <summary>
            /// Declares no members, so no reply body field is bound here.
            /// </summary>
            public class RespBody
            {
            }
        }
    }
}
