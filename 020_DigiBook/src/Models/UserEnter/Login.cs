/*
 * Defines the request and response shapes for a user login call. The Request carries a name, email
 * or phone identifier and a password under the JSON names given. The Response wraps a body whose
 * loginSuccess object holds the real name, user name and uuid.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.UserEnter
{
    /// <summary>
    /// 登录
    /// </summary>
    class Login
    {
        /// <summary>
        ///检查用户卡密登录是否能用能用登录
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodPost, IServicePublic, IDataTypeBodyForm
        {
            [JsonProperty("nameOrEmailOrPhone")]
            public string NameOrEmailOrPhone { get; set; }

            [JsonProperty("password")]
            public string Password { get; set; }

            /// <summary>
            /// Excluded from JSON, so it is never written into the outgoing data. It only carries
            /// the expected Response type alongside the request.
            /// </summary>
            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url
            {
                get
                {
                    return "{{host}}/v1/userEnter";
                }
            }
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                [JsonProperty("loginSuccess")]
                public LoginSuccess LoginSuccess { get; set; }
            }

            public class LoginSuccess
            {
                [JsonProperty("realName")]
                public string RealName { get; set; }

                [JsonProperty("userName")]
                public string UserName { get; set; }

                [JsonProperty("uuid")]
                public string Uuid { get; set; }
            }
        }
    }
}
