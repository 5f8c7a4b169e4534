/*
 * Describes the POST call that records a user's online duration as body form data, with an empty
 * reply model.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.DataRecord
{
    /// <summary>
    /// 埋点 -在线时长:新增数据
    /// </summary>
    public class AddUserOnlineTime
    {
        /// <summary>
        /// TerminalType starts as "1", so a request that never sets it reports that type;
        /// UseTimeLenght is a string under the key useTimeLenght, with no unit checked here.
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodPost, IServiceApi, IDataTypeBodyForm
        {
            /// <summary>
            /// 终端类型 （1，2）
            /// </summary>
            [JsonProperty("terminalType")]
            public string TerminalType { get; set; } = "1";

            /// <summary>
            /// 使用时长
            /// </summary>
            [JsonProperty("useTimeLenght")]
            public string UseTimeLenght { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/bookContentHead/add";
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
            }
        }
    }
}
