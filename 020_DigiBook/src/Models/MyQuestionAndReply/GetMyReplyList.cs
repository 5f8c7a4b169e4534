/*
 * Models a paged GET for a list of replies. Request sends page, size, uuid and flag. Response
 * wraps a ReplyList page envelope whose content entries each hold the reply's question data, image
 * paths, follow-up replies and the caller's like state. Several fields here are non-nullable ints
 * and bools, so a JSON null in them makes Newtonsoft throw, while a missing key leaves 0 or false.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DigiBook.Models.MyQuestionAndReply
{
    public class GetMyReplyList
    {
        public GetMyReplyList()
        {

        }
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// Page and Size are both plain ints and are sent as 0 when left unset.
            /// </summary>
            [JsonProperty("page")]
            public int Page { get; set; }

            [JsonProperty("size")]
            public int Size { get; set; }

            [JsonProperty("uuid")]
            public string Uuid { get; set; }

            [JsonProperty("flag")]
            public string Flag { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/myQuestionAndReply/getMyReplyList";


        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public Response()
            {

            }
            public class RespBody
            {
                [JsonProperty("replyList")]
                public ReplyList ReplyList { get; set; }
            }
            /// <summary>
            /// Carries paging fields beside content, read from the keys size, totalPages, number,
            /// totalElements, first and last. The lower-case sort property maps the sort key as a
            /// string.
            /// </summary>
            public class ReplyList
            {
                [JsonProperty("content")]
                public List<Content> Content { get; set; }

                [JsonProperty("size")]
                public int Size { get; set; }

                [JsonProperty("totalPages")]
                public int TotalPages { get; set; }

                [JsonProperty("number")]
                public int Number { get; set; }

                [JsonProperty("sort")]
                public string sort { get; set; }

                [JsonProperty("totalElements")]
                public int TotalElements { get; set; }

                [JsonProperty("first")]
                public bool First { get; set; }

                [JsonProperty("last")]
                public bool Last { get; set; }

                [JsonProperty("numberOfElements")]
                public bool NumberOfElements { get; set; }
            }

            /// <summary>
            /// ReplyId and ImgPath sit directly on each entry, while the reply text itself is read
            /// from BookQuestionImg.ReplyContent.
            /// </summary>
            public class Content
            {
                [JsonProperty("userCheck")]
                public UserCheck UserCheck { get; set; }

                /// <summary>
                /// Null when the key is absent; each RestReply gives the time, text and author of
                /// one follow-up reply.
                /// </summary>
                [JsonProperty("restReply")]
                public List<RestReply> RestReply { get; set; }

                /// <summary>
                /// 问题图片路径
                /// </summary>
                [JsonProperty("imgPath")]
                public List<string> ImgPath { get; set; }

                [JsonProperty("replyId")]
                public string ReplyId { get; set; }

                [JsonProperty("bookQuestionImg")]
                public BookQuestionImg BookQuestionImg { get; set; }
                
                /// <summary>
                /// 图片类型
                /// </summary>
                [JsonProperty("imgType")]
                public int ImgType { get; set; }
            }
            public class UserCheck
            {
                [JsonProperty("replyId")]
                public string ReplyId { get; set; }

                [JsonProperty("checkUps")]
                public bool CheckUps { get; set; }

                [JsonProperty("userId")]
                public string UserId { get; set; }
            }
            public class RestReply
            {
                [JsonProperty("createTime")]
                public string CreateTime { get; set; }

                [JsonProperty("replyContent")]
                public string ReplyContent { get; set; }

                [JsonProperty("terminalUser")]
                public TerminalUser TerminalUser { get; set; }
            }
            /// <summary>
            /// Shared by RestReply and BookQuestionImg within this Response, and separate from the
            /// same-named types in the other models.
            /// </summary>
            public class TerminalUser
            {
                [JsonProperty("realName")]
                public string RealName { get; set; }

                [JsonProperty("userName")]
                public string UserName { get; set; }

                [JsonProperty("headPortrait")]
                public string HeadPortrait { get; set; }
            }
            /// <summary>
            /// Going by its fields, this class carries reply data: ReplyContent, the
            /// question_reply_id key and ReplyTwoNum sit beside the question id. IsTeacherUp is the
            /// only nullable member.
            /// </summary>
            public class BookQuestionImg
            {
                [JsonProperty("questionId")]
                public string QuestionId { get; set; }

                [JsonProperty("createTime")]
                public string CreateTime { get; set; }

                [JsonProperty("ups")]
                public int Ups { get; set; }

                [JsonProperty("replyContent")]
                public string ReplyContent { get; set; }

                [JsonProperty("question_reply_id")]
                public string QuestionReplyId { get; set; }

                [JsonProperty("isTeacherUp")]
                public bool? IsTeacherUp { get; set; }

                [JsonProperty("terminalUser")]
                public TerminalUser TerminalUser { get; set; }

                [JsonProperty("replyTwoNum")]
                public int ReplyTwoNum { get; set; }
            }
        }

    }
}
