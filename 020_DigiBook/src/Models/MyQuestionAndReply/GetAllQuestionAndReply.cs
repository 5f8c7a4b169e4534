/*
 * Models a GET that fetches a question with its replies by question id. The response nests a page
 * object, then a content list. Each entry pairs image data with a BookQuestionImg that holds the
 * question text, counters, author and the current user's check flags. Most numeric and flag fields
 * are nullable, so absent or null JSON values deserialize without error and read as null.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DigiBook.Models.MyQuestionAndReply
{ 
    public class GetAllQuestionAndReply
    {
        public GetAllQuestionAndReply()
        {

        }
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// 问题ID
            /// </summary>
            [JsonProperty("questionId")]
            public string QuestionId { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/myQuestionAndReply/getAllQuestionAndReply";


        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public Response()
            {

            }
            public class RespBody
            {
                [JsonProperty("page")]
                public Page Page { get; set; }
            }
            public class Page
            {
                /// <summary>
                /// Left null when the response has no content key, so callers must check it before
                /// iterating.
                /// </summary>
                [JsonProperty("content")]
                public List<Content> Content { get; set; }
            }
            public class Content
            {
                /// <summary>
                /// Nullable here, while GetMyReplyList declares its ImgType as a plain int.
                /// </summary>
                [JsonProperty("imgType")]
                public int? ImgType { get; set; }

                [JsonProperty("imgPath")]
                public List<string> ImgPath { get; set; }

                [JsonProperty("bookQuestionImg")]
                public BookQuestionImg BookQuestionImg { get; set; }
            }
            /// <summary>
            /// Besides the question text and its book, chapter and class ids, this carries the Ups
            /// and ReplyOneNum counters and the nested author and check objects.
            /// </summary>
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
                public int? Type { get; set; }

                [JsonProperty("createTime")]
                public string CreateTime { get; set; }

                [JsonProperty("ups")]
                public int? Ups { get; set; }

                [JsonProperty("replyOneNum")]
                public int? ReplyOneNum { get; set; }

                [JsonProperty("terminalUser")]
                public TerminalUser TerminalUser { get; set; }

                [JsonProperty("userCheck")]
                public UserCheck UserCheck { get; set; }
            }

            /// <summary>
            /// A separate type from GetMyReplyList.Response.TerminalUser despite the same name and
            /// keys, so instances cannot be passed between the two models.
            /// </summary>
            public class TerminalUser
            {
                [JsonProperty("userName")]
                public string UserName { get; set; }

                [JsonProperty("realName")]
                public string RealName { get; set; }

                [JsonProperty("headPortrait")]
                public string HeadPortrait { get; set; }
            }

            /// <summary>
            /// CheckUps and CheckCollection are bool?, so null means the server sent no value,
            /// which is distinct from an explicit false.
            /// </summary>
            public class UserCheck
            {
                [JsonProperty("userId")]
                public string UserId { get; set; }

                [JsonProperty("questionId")]
                public string QuestionId { get; set; }

                /// <summary>
                /// 是否点赞
                /// </summary>
                [JsonProperty("checkUps")]
                public bool? CheckUps { get; set; }

                /// <summary>
                /// 是否收藏
                /// </summary>
                [JsonProperty("checkCollection")]
                public bool? CheckCollection { get; set; }
            }

        }
    }
}
