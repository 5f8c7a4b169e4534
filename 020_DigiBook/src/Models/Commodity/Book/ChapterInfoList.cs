/*
 * Describes the GET call that takes one book id and returns that book's chapter list. Request
 * carries the id and the endpoint template, and Response wraps a RespBody whose Result holds the
 * book size and one ChapterInfo entry per listed chapter.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DigiBook.Models.Commodity.Book
{
    /// <summary>
    /// 根据bookId返回章节ID状态等信息(包括文章详情，音频详情，单词详情)
    /// </summary>
    public class ChapterInfoList
    {
        public class Request : RequestBase, IPlatformPublic, IMethodGet, IServiceApi, IDataTypeQuery
        {
            [JsonProperty("bookId")]
            public string BookId { get; set; }

            /// <summary>
            /// Json.NET skips this property, so it is not part of the serialized request; its type
            /// pairs the request with the Response class below.
            /// </summary>
            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/commodity/book/chapterInfoList";
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                [JsonProperty("result")]
                public Result Result { get; set; }
            }
        }

        public class Result
        {
            /// <summary>
            /// Nullable, so a JSON null leaves it null instead of failing.
            /// </summary>
            [JsonProperty("bookSize")]
            public decimal? BookSize { get; set; }

            [JsonProperty("chapterInfo")]
            public List<ChapterInfo> ChapterInfo { get; set; }

            [JsonProperty("bookId")]
            public string BookId { get; set; }
        }

        public class ChapterInfo
        {
            [JsonProperty("uuid")]
            public string Uuid { get; set; }

            [JsonProperty("chapterNo")]
            public string ChapterNo { get; set; }

            [JsonProperty("chapterUrl")]
            public string ChapterUrl { get; set; }

            [JsonProperty("chapterType")]
            public string ChapterType { get; set; }

            [JsonProperty("chapterName")]
            public string ChapterName { get; set; }

            /// <summary>
            /// Unlike BookSize this is a plain decimal: a missing key leaves 0, and under
            /// Json.NET's default settings a JSON null throws during deserialization.
            /// </summary>
            [JsonProperty("chapterSize")]
            public decimal ChapterSize { get; set; }

            [JsonProperty("bookId")]
            public string BookId { get; set; }

            [JsonProperty("hashCode")]
            public string HashCode { get; set; }
        }
    }
}
