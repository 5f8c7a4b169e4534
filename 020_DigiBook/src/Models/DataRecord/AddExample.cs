/*
 * Describes the POST call that adds a note at a relative position on a book page, naming the book,
 * section, page and note text, with an empty reply model. MoveExample and DeleteExample address
 * the same bookInsert resource by uuid.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.DataRecord
{
    /// <summary>
    /// 新增做笔记
    /// </summary>
    public class AddExample
    {
        /// <summary>
        /// Every field, page number and coordinates included, is a string, so the caller formats
        /// numeric values and none are range-checked here.
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodPost, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// 书籍ID
            /// </summary>
            [JsonProperty("bookId")]
            public string BookId { get; set; }

            /// <summary>
            /// 章节ID
            /// </summary>
            [JsonProperty("sectionId")]
            public string SectionId { get; set; }

            /// <summary>
            /// 章节名称
            /// </summary>
            [JsonProperty("sectionName")]
            public string SectionName { get; set; }

            /// <summary>
            /// 页码
            /// </summary>
            [JsonProperty("page")]
            public string Page { get; set; }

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

            /// <summary>
            /// 笔记内容
            /// </summary>
            [JsonProperty("examples")]
            public string Examples { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            /// <summary>
            /// Unlike Move and Delete, which use the bare bookInsert path, adding posts to the
            /// newAddBookInsert sub-path.
            /// </summary>
            internal override string Url => "{{host}}/api/v1/bookInsert/newAddBookInsert";
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
            }
        }
    }
}
