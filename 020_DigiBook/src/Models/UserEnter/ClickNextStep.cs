/*
 * Models the clickNextStep call. The Request bundles user type, target phone or email, user name,
 * verification code, password, real name and uuid as JSON-named string fields. The Response body
 * holds terminalUser as plain text.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.UserEnter
{
    public class ClickNextStep
    {
        /// <summary>
        /// 点击下一步按钮
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServicePublic, IDataTypeQuery
        {
            /// <summary>
            /// 用户类型，1学生、2教师、3家长、4教研员，5机构、6管理员
            /// </summary>
            [JsonProperty("userType")]
            public string UserType { get; set; }
            /// <summary>
            /// 需要发送到的手机或邮箱
            /// </summary>
            [JsonProperty("toPhoneEmail")]
            public string ToPhoneEmail { get; set; }
            /// <summary>
            /// 终端用户姓名
            /// </summary>
            [JsonProperty("userName")]
            public string UserName { get; set; }
            /// <summary>
            /// 验证码
            /// </summary>
            [JsonProperty("authCode")]
            public string AuthCode { get; set; }
            /// <summary>
            /// 用户密码
            /// </summary>
            [JsonProperty("userPassword")]
            public string UserPassword { get; set; }
            /// <summary>
            /// 真实姓名
            /// </summary>
            [JsonProperty("realName")]
            public string RealName { get; set; }
            /// <summary>
            /// 终端用户uuid
            /// </summary>
            [JsonProperty("uuid")]
            public string Uuid { get; set; }
            /// <summary>
            /// Left out of the serialized request by JsonIgnore.
            /// </summary>
            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url
            {
                get
                {
                    // The path keeps a literal {{host}} prefix, like the other userEnter requests.
                    return "{{host}}/v1/userEnter/clickNextStep";
                }
            }
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                /// <summary>
                /// Unlike CheckNameEmail, terminalUser is a string here, so a JSON object under
                /// that key makes Json.NET throw during deserialization instead of filling the
                /// property.
                /// </summary>
                [JsonProperty("terminalUser")]
                public string TerminalUser { get; set; }
            }
        }
    }
}
