/*
 * Describes the getTeacherBookExample request, which carries one section id and the endpoint
 * address. Response maps the body's teacherBookExample object to a paged list. Each Content entry
 * pairs an image type and a list of image paths with a BookQuestionImg. That record holds the
 * question's ids, type, score, stem, stem image and analysis text.
 */
namespace DigiBook.Models.MyQuestionAndReply
{
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System;


    /// <summary>
    /// 发重版需求-1561首页-查看-习题回答-获取老师的书例
    /// </summary>
    public class GetTeacherQuestion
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
                    return "{{host}}/api/v1/bookWork/getTeacherBookExample";
                }
            }
            [JsonProperty("sectionId")]
            public string SectionId { get; set; }
            /// <summary>
            /// Excluded from serialization by JsonIgnore, so it never appears among the carried
            /// fields; its declared type is this endpoint's Response.
            /// </summary>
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
                [JsonProperty("teacherBookExample")]
                public TeacherBookExample TeacherBookExample { get; set; }
            }
            /// <summary>
            ///TeacherBookExample
            /// </summary>
            public class TeacherBookExample
            {
                [JsonProperty("content")]
                public List<Content> Content { get; set; }
                /// <summary>
                /// Paging fields are plain int and bool, so a missing key reads as 0 or false and
                /// cannot be told apart from a real value.
                /// </summary>
                [JsonProperty("size")]
                public int Size { get; set; }
                [JsonProperty("totalPages")]
                public int TotalPages { get; set; }
                [JsonProperty("number")]
                public int Number { get; set; }
                [JsonProperty("sort")]
                public string Sort { get; set; }
                [JsonProperty("totalElements")]
                public int TotalElements { get; set; }
                [JsonProperty("first")]
                public bool First { get; set; }
                [JsonProperty("last")]
                public bool Last { get; set; }
                [JsonProperty("numberOfElements")]
                public int NumberOfElements { get; set; }
            }

            public class Content
            {
                [JsonProperty("imgType")]
                public int ImgType { get; set; }
                /// <summary>
                /// A list, so one Content entry can carry several image paths while ImgType stays a
                /// single int for the whole entry.
                /// </summary>
                [JsonProperty("imgPath")]
                public List<string> ImgPath { get; set; }
                [JsonProperty("bookQuestionImg")]
                public BookQuestionImg BookQuestionImg { get; set; }
            }

            public class BookQuestionImg
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }
                /// <summary>
                /// Bound from the JSON key workId; the key, not the property name WordId, decides
                /// what is read.
                /// </summary>
                [JsonProperty("workId")]
                public string WordId { get; set; }
                [JsonProperty("type")]
                public int Type { get; set; }
                [JsonProperty("score")]
                public int Score { get; set; }
                [JsonProperty("stem")]
                public string Stem { get; set; }
                [JsonProperty("stemImg")]
                public string StemImg { get; set; }
                [JsonProperty("analytical")]
                public string Analytical { get; set; }
            }
        }
    }
}
