/*
 * Models the registration check. The Request sends userName, phoneOrEmail and useType to the
 * checkRegist path. The Response body carries a registCheck object holding one toMobilePhone
 * string.
 */
using Newtonsoft.Json;
namespace DigiBook.Models.UserEnter
{
    public class CheckRegist
    {
        /// <summary>
        /// 检验用户账号（名或者邮箱或者手机号码）是否存在
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServicePublic, IDataTypeQuery
        {
            [JsonProperty("userName")]
            public string UserName { get; set; }
            [JsonProperty("phoneOrEmail")]
            public string PhoneOrEmail { get; set; }
            [JsonProperty("useType")]
            public string UseType { get; set; }

            /// <summary>
            /// JsonIgnore keeps this Response-typed property out of the request's JSON fields.
            /// </summary>
            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url
            {
                get
                {
                    return "{{host}}/v1/userEnter/checkRegist";
                }
            }
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                /// <summary>
                /// This stays null when the body lacks registCheck, so test it before reading
                /// ToMobilePhone.
                /// </summary>
                [JsonProperty("registCheck")]
                public RegistCheck RegistCheck { get; set; }
            }
            public class RegistCheck
            {
                [JsonProperty("toMobilePhone")]
                public string ToMobilePhone { get; set; }
            }
        }
    }
}
