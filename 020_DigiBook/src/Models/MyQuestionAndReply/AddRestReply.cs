/*
 * Models the call that posts a further reply under an existing reply. Request names the question
 * and reply and carries the text, and Response has an empty body type.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.MyQuestionAndReply
{
    public class AddRestReply
    {
        public AddRestReply()
        {

        }
        public class Request : RequestBase, IPlatformApplication, IMethodPost, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// 问题ID
            /// </summary>

            [JsonProperty("questionId")]
            public string QuestionId { get; set; }

            /// <summary>
            /// 回复ID
            /// </summary>

            [JsonProperty("replyId")]
            public string ReplyId { get; set; }

            /// <summary>
            /// 回复内容
            /// </summary>

            [JsonProperty("replyContent")]
            public string ReplyContent { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/myQuestionAndReply/addRestReply";


        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public Response()
            {

            }
            /// <summary>
            /// Has no members, so Newtonsoft ignores any body fields by default and callers can
            /// read only what ResponseBase itself defines.
            /// </summary>
            public class RespBody
            {


            }
        }
    }
}
