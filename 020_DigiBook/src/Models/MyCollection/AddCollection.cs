/*
 * Describes the POST-marked request to the favorites endpoint. Request carries one question id and
 * the endpoint address, and Response holds an empty body.
 */
namespace DigiBook.Models.MyCollection
{
    using Newtonsoft.Json;


    /// <summary>
    /// 发重版需求-1660-首页-习题回答-查看-收藏
    /// </summary>
    public class AddCollection
    {
        /// <summary>
        /// 请求参数
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodPost, IServiceApi, IDataTypeQuery
        {
            [JsonProperty("questionId")]
            public string QuestionId { get; set; }
            internal override string Url
            {
                get
                {
                    // GetCollectionList returns the same address; the two requests differ by their
                    // IMethodPost and IMethodGet markers.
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

            }
        }
    }
}
