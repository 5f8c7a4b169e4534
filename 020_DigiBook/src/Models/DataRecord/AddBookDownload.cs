/*
 * Describes the POST call that records one download of a book, sent as query data with its id and
 * name, and a reply carrying a single status string.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.DataRecord
{
    /// <summary>
    /// 埋点 -书籍下载:新增数据
    /// 新增书籍下载
    /// </summary>
    public class AddBookDownload
    {
        public class Request : RequestBase, IPlatformApplication, IMethodPost, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// 书籍ID
            /// </summary>
            [JsonProperty("bookId")]
            public string BookId { get; set; }

            /// <summary>
            /// 书籍名称
            /// </summary>
            [JsonProperty("bookName")]
            public string BookName { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/bookDownloadCount/insert";
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                /// <summary>
                /// The property and its key are both spelled UpdateSccess; the JsonProperty string
                /// must keep matching the server's key for the value to bind.
                /// </summary>
                [JsonProperty("updateSccess")]
                public string UpdateSccess { get; set; }
            }
        }
    }
}
