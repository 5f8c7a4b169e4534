/*
 * Describes the POST call, declared with IDataTypeBodyForm, that submits a feedback question with
 * a phone number and a type. The reply is the created record, with the asker as a TerminalUser and
 * reply fields that may still be empty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DigiBook.Models.Customer
{
    public class Feedback
    {
        public class Request : RequestBase, IPlatformApplication, IMethodPost, IServiceApi, IDataTypeBodyForm
        {
            [JsonProperty("mobilePhone")]
            public string MobilePhone { get; set; }

            [JsonProperty("questionContent")]
            public string QuestionContent { get; set; }

            /// <summary>
            /// Type is a string here but comes back as an int in Customer.Type, so the two need
            /// converting to compare.
            /// </summary>
            [JsonProperty("type")]
            public string Type { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            /// <summary>
            /// Posts to the bare customer path, with no further segment.
            /// </summary>
            internal override string Url => "{{host}}/api/v1/customer";
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                [JsonProperty("customer")]
                public Customer Customer { get; set; }
            }

            public class Customer
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("questionerId")]
                public string QuestionerId { get; set; }

                [JsonProperty("mobilePhone")]
                public string MobilePhone { get; set; }

                [JsonProperty("createdTime")]
                public string CreatedTime { get; set; }

                [JsonProperty("recoveryTime")]
                public string RecoveryTime { get; set; }

                /// <summary>
                /// Typed as object, so Json.NET keeps whatever arrives: null, a primitive, or a
                /// JToken for an object or array; ReplyContent below is handled the same way.
                /// </summary>
                [JsonProperty("recoveryPerson")]
                public object RecoveryPerson { get; set; }

                [JsonProperty("recoveryState")]
                public string RecoveryState { get; set; }

                [JsonProperty("questionContent")]
                public string QuestionContent { get; set; }

                [JsonProperty("replyContent")]
                public object ReplyContent { get; set; }

                /// <summary>
                /// Not nullable, so under default settings a JSON null here throws.
                /// </summary>
                [JsonProperty("type")]
                public int Type { get; set; }

                [JsonProperty("terminalUser")]
                public TerminalUser TerminalUser { get; set; }

                /// <summary>
                /// A string-to-string map, so the user object's fields are kept by key without a
                /// dedicated class.
                /// </summary>
                [JsonProperty("systemUser")]
                public Dictionary<string, string> SystemUser { get; set; }
            }

            public class TerminalUser
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                [JsonProperty("terminalUserName")]
                public string TerminalUserName { get; set; }

                [JsonProperty("realName")]
                public string RealName { get; set; }
            }
        }
    }
}
