/*
 * Describes the GET-marked request to the favorites endpoint and its paged reply. This is the same
 * endpoint AddCollection posts to. Request carries no fields and only supplies the address.
 * Response maps the body's page object to Map, which holds paging counters, a list of Sort entries
 * and the Content items. Each Content item pairs a question id and save time with a nested
 * BookQuestion giving the book, chapter and question text.
 */
namespace DigiBook.Models.MyCollection
{
    using Newtonsoft.Json;
    using System.Collections.Generic;


    /// <summary>
    ///1661-首页-习题回答-查看-已收藏
    /// </summary>
    public class GetCollectionList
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
                    return "{{host}}/api/v1/favorites";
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

            public class RespBody
            {
                /// <summary>
                /// The JSON key is page, though the property and its class are named Map. Only the
                /// key string decides what binds, so renaming the property is harmless but changing
                /// the key is not.
                /// </summary>
                [JsonProperty("page")]
                public Map Map { get; set; }

            }
            /// <summary>
            /// Map类
            /// </summary>
            public class Map
            {
                /// <summary>
                /// Number, Size, TotalPages and TotalElements are plain int. Under Newtonsoft
                /// defaults, a missing key leaves 0 and a JSON null fails deserialization, unlike
                /// the int? counters in BookShareById.
                /// </summary>
                [JsonProperty("number")]
                public int Number { get; set; }
                [JsonProperty("size")]
                public int Size { get; set; }
                [JsonProperty("last")]
                public bool Last { get; set; }
                [JsonProperty("numberOfElements")]
                public int NumberOfElements { get; set; }
                [JsonProperty("totalPages")]
                public int TotalPages { get; set; }
                [JsonProperty("sort")]
                public List<Sort> Sort { get; set; }
                [JsonProperty("content")]
                public List<Content> Content { get; set; }
                [JsonProperty("first")]
                public bool First { get; set; }
                [JsonProperty("totalElements")]
                public int TotalElements { get; set; }
            }
            /// <summary>
            /// Sort类
            /// </summary>
            public class Sort
            {
                /// <summary>
                /// Direction, Ascending and Descending are kept as three separate values exactly as
                /// sent; nothing here checks that they agree.
                /// </summary>
                [JsonProperty("direction")]
                public string Direction { get; set; }
                [JsonProperty("property ")]
                public string Property { get; set; }
                [JsonProperty("ignoreCase")]
                public bool IgnoreCase { get; set; }
                [JsonProperty("nullHandling")]
                public string NullHandling { get; set; }
                [JsonProperty("ascending")]
                public bool Ascending { get; set; }
                [JsonProperty("descending")]
                public bool Descending { get; set; }
            }
            /// <summary>
            /// Content类
            /// </summary>
            public class Content
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }
                [JsonProperty("userId")]
                public string UserId { get; set; }
                [JsonProperty("questionId")]
                public string QuestionId { get; set; }
                [JsonProperty("collectionc_reateTime")]
                public string CollectioncReateTime { get; set; }
                /// <summary>
                /// Nested object that stays null when the key is absent, so reading BookName
                /// through it needs a null check.
                /// </summary>
                [JsonProperty("bookQuestion")]
                public BookQuestion BookQuestion { get; set; }
                /// <summary>
                /// Plain int, so a missing key reads as 0 and cannot be told apart from a real
                /// zero.
                /// </summary>
                [JsonProperty("replyQuantity")]
                public int ReplyQuantity { get; set; }
            }
            /// <summary>
            /// BookQuestion类
            /// </summary>
            public class BookQuestion
            {
                [JsonProperty("bookName")]
                public string BookName { get; set; }
                [JsonProperty("chapterName")]
                public string ChapterName { get; set; }
                [JsonProperty("questionContent")]
                public string QuestionContent { get; set; }
                /// <summary>
                /// Both question time stamps stay raw strings; nothing here parses them into dates.
                /// </summary>
                [JsonProperty("question_currentTime")]
                public string QuestionCurrentTime { get; set; }
                [JsonProperty("question_createTime")]
                public string QuestionCreateTime { get; set; }
            }
        }
    }
}
