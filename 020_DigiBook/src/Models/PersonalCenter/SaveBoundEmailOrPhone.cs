/*
 * Models binding an email address or phone number. Request carries the user type, the address or
 * number, and a verification code. Response has an empty body type, so callers can read only what
 * ResponseBase defines.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.PersonalCenter
{
    public class SaveBoundEmailOrPhone
    {
        public SaveBoundEmailOrPhone()
        {

        }
        /// <summary>
        /// All three values are strings, including userType, which MySelfinfoTeacher reads back as
        /// an int?.
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// 用户类型
            /// </summary>
            [JsonProperty("userType")]
            public string UserType { get; set; }

            /// <summary>
            /// 邮箱或者手机号
            /// </summary>
            [JsonProperty("emialOrPhone")]
            public string EmialOrPhone { get; set; }

            /// <summary>
            /// 验证码
            /// </summary>
            [JsonProperty("authCode")]
            public string AuthCode { get; set; }

            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url => "{{host}}/api/v1/personalcenter/saveBoundEmailOrPhone";


        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public Response()
            {

            }
            public class RespBody
            {  
            }
        }

    }
}
