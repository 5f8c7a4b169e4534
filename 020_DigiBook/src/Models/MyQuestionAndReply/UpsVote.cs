/*
 * Describes a like request aimed at either a question or a reply. Request carries the question and
 * reply ids plus an UpsType that only chooses the endpoint. Response returns a like count and a
 * nested UpsMap with a count and a flag.
 */
namespace DigiBook.Models.MyQuestionAndReply
{
    using Newtonsoft.Json;

    /// <summary>
    /// 发重版需求-1561-习题回答-点赞
    /// </summary>
    public class UpsVote
    {
        public class Request : RequestBase, IPlatformApplication, IMethodPost, IServiceApi, IDataTypeQuery
        {
            [JsonProperty("questionId")]
            public string QuestionId { get; set; }
            [JsonProperty("replyId")]
            public string ReplyId { get; set; }
            [JsonIgnore]
            public int UpsType { get; set; }
            [JsonIgnore]
            public Response RespType { get; set; }
            internal override string Url
            {
                get
                {
                    // UpsType 2 picks the reply endpoint; any other value, including the default 0
                    // and 1, picks the question endpoint, so set it before reading Url.
                    if (UpsType == 2)
                    {
                        return "{{host}}/api/v1/upRecord/newAddReplyUps";
                    }
                    else {
                        return "{{host}}/api/v1/upRecord/newAddQuestionUps";
                    }
                }
            }
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                [JsonProperty("upsNum")]
                public int UpsNum { get; set; }
                [JsonProperty("upsMap")]
                public UpsMap UpsMap { get; set; }

            }
            public class UpsMap
            {
                /// <summary>
                /// Bound from the nested upsNum key, separate from the top-level UpsNum on
                /// RespBody; the two are read independently.
                /// </summary>
                [JsonProperty("upsNum")]
                public int UpsNum { get; set; }
                [JsonProperty("upsFlag")]
                public bool UpsFlag { get; set; }
            }
        }
    }
}
