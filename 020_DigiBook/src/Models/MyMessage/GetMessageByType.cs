/*
 * Describes the selectByMessageType request and its paged reply. Request carries a message type, a
 * page number and a page size along with the endpoint address. Response maps the body's
 * userMessage object to a page of Content entries. Each entry holds the message and user ids, a
 * read status, user type, creation time, message type, share id, title and text.
 */
namespace DigiBook.Models.MyMessage
{
    using Newtonsoft.Json;
    using System.Collections.Generic;
    /// <summary>
    /// 发重版需求-1605-我的-消息
    /// </summary>
    public class GetMessageByType
    {
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// Carried as a string here, while each returned Content reports messageType as an int.
            /// </summary>
            [JsonProperty("messageType")]
            public string MessageType { get; set; }
            /// <summary>
            /// Page and Size are plain int, so an unset request carries 0 for both under Newtonsoft
            /// defaults.
            /// </summary>
            [JsonProperty("page")]
            public int Page { get; set; }
            [JsonProperty("size")]
            public int Size { get; set; }
            [JsonIgnore]
            public Response RespType { get; set; }
            internal override string Url
            {
                get
                {
                    return "{{host}}/api/v1/userMessage/selectByMessageType";
                }
            }
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                [JsonProperty("userMessage")]
                public UserMessage UserMessage { get; set; }
            }
            public class UserMessage
            {
                [JsonProperty("content")]
                public List<Content> Content { get; set; }
                [JsonProperty("totalPages")]
                public int TotalPages { get; set; }
                [JsonProperty("totalElements")]
                public int TotalElements { get; set; }
                [JsonProperty("last")]
                public bool Last { get; set; }
                [JsonProperty("number")]
                public int Number { get; set; }
                [JsonProperty("size")]
                public int Size { get; set; }
                /// <summary>
                /// Sort is a plain string here, unlike the list of Sort objects in
                /// GetCollectionList, so only a JSON string or null binds to it.
                /// </summary>
                [JsonProperty("sort")]
                public string Sort { get; set; }
                [JsonProperty("first")]
                public bool First { get; set; }
                [JsonProperty("numberOfElements")]
                public int NumberOfElements { get; set; }
            }
            public class Content
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }
                [JsonProperty("userId")]
                public string UserId { get; set; }
                [JsonProperty("messageId")]
                public string MessageId { get; set; }
                /// <summary>
                /// Non-nullable bool, so under Newtonsoft defaults a JSON null here fails
                /// deserialization.
                /// </summary>
                [JsonProperty("status")]
                public bool Status { get; set; }
                [JsonProperty("userType")]
                public int UserType { get; set; }
                [JsonProperty("createTime")]
                public string CreateTime { get; set; }
                [JsonProperty("messageType")]
                public int MessageType { get; set; }
                [JsonProperty("shareId")]
                public string ShareId { get; set; }
                [JsonProperty("title")]
                public string Title { get; set; }
                [JsonProperty("messageContent")]
                public string MessageContent { get; set; }
            }
        }
    }
}
