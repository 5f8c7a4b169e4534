/*
 * Describes the myQuestionAndReply request, which carries a question type string and the endpoint
 * address. Response maps the body's page object to QuestionList, a paged list of Content entries.
 * Each entry pairs an image type and image paths with a BookQuestionImg. That record gives the
 * question's book, chapter, class, text, type, time, like and reply counts, and the TerminalUser
 * who posted it.
 */
namespace DigiBook.Models.MyQuestionAndReply
{
    using Newtonsoft.Json;
    using System.Collections.Generic;
    /// <summary>
    /// 发重版需求-1561-习题回答-查询
    /// </summary>
    public class List
    {
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServiceApi, IDataTypeQuery
        {
            [JsonProperty("questionType")]
            public string QuestionType { get; set; }
            [JsonIgnore]
            public Response RespType { get; set; }
            internal override string Url
            {
                get
                {
                    return "{{host}}/api/v1/myQuestionAndReply";
                }
            }
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                [JsonProperty("page")]
                public QuestionList Page { get; set; }
            }
            public class QuestionList
            {
                /// <summary>
                /// The outer class is itself named List. Here List with one type argument still
                /// means the generic collection, because the one-parameter arity rules out this
                /// parameterless class.
                /// </summary>
                [JsonProperty("content")]
                public List<Content> Content { get; set; }
                [JsonProperty("size")]
                public int Size { get; set; }
                [JsonProperty("totalPages")]
                public int TotalPages { get; set; }
                [JsonProperty("number")]
                public int Number { get; set; }
                /// <summary>
                /// Sort is a plain string here, so only a JSON string or null binds to it.
                /// </summary>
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
                /// <summary>
                /// Same three fields as Content in GetTeacherQuestion, but its BookQuestionImg is a
                /// different nested class with book, class and poster fields instead of stem and
                /// score.
                /// </summary>
                [JsonProperty("imgType")]
                public int ImgType { get; set; }
                [JsonProperty("imgPath")]
                public List<string> ImgPath { get; set; }
                [JsonProperty("bookQuestionImg")]
                public BookQuestionImg BookQuestionImg { get; set; }
            }
            public class BookQuestionImg
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }
                [JsonProperty("bookId")]
                public string BookId { get; set; }
                [JsonProperty("bookName")]
                public string BookName { get; set; }
                [JsonProperty("chapterName")]
                public string ChapterName { get; set; }
                [JsonProperty("classId")]
                public string ClassId { get; set; }
                [JsonProperty("questionContent")]
                public string QuestionContent { get; set; }
                [JsonProperty("type")]
                public int Type { get; set; }
                [JsonProperty("createTime")]
                public string CreateTime { get; set; }
                /// <summary>
                /// Ups and ReplyOneNum are plain int counts, so a missing key reads as 0.
                /// </summary>
                [JsonProperty("ups")]
                public int Ups { get; set; }
                [JsonProperty("replyOneNum")]
                public int ReplyOneNum { get; set; }
                /// <summary>
                /// Nested poster details that stay null when the key is absent, so reading UserName
                /// through it needs a null check.
                /// </summary>
                [JsonProperty("terminalUser")]
                public TerminalUser TerminalUser { get; set; }
            }
            public class TerminalUser
            {
                [JsonProperty("userName")]
                public string UserName { get; set; }
                [JsonProperty("realName")]
                public string RealName { get; set; }
                [JsonProperty("headPortrait")]
                public string HeadPortrait { get; set; }
            }
        }
    }
}
