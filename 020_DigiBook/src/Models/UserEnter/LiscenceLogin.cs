/*
 * Models a login by a single liscence string; the Response body returns real name, user name and
 * uuid under loginSuccess.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.UserEnter
{
    /// <summary>
    /// With no access modifier this container is internal, so its nested public Request and
    /// Response are usable only inside this assembly.
    /// </summary>
    class LiscenceLogin
    {
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServicePublic, IDataTypeQuery
        {
            [JsonProperty("liscence")]
            public string Liscence { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url
            {
                get
                {
                    // Uses the v2 prefix and stops at /userEnter with no action segment, unlike
                    // the v1 paths beside it.
                    return "{{host}}/v2/userEnter";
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
