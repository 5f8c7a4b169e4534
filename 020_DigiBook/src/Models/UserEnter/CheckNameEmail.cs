/*
 * Defines the account-existence check. A Request serializes user name, email, mobile phone and use
 * type under camel-case JSON keys. A Response body nests terminalUser, which holds an account
 * record and a toEmail string.
 */
using Newtonsoft.Json;

namespace DigiBook.Models.UserEnter
{
    /// <summary>
    /// Only groups the nested Request and Response types; it has no members of its own.
    /// </summary>
    public class CheckNameEmail
    {
        /// <summary>
        /// 检验用户账号（名或者邮箱或者手机号码）是否存在
        /// </summary>
        public class Request : RequestBase, IPlatformApplication, IMethodGet, IServicePublic, IDataTypeQuery
        {

            [JsonProperty("terminalUserName")]
            public string TerminalUserName { get; set; }
            [JsonProperty("toEmail")]
            public string ToEmail { get; set; }
            [JsonProperty("mobilePhone")]
            public string MobilePhone { get; set; }
            [JsonProperty("useType")]
            public string UseType { get; set; }

            /// <summary>
            /// JsonIgnore keeps this Response-typed property out of the serialized request fields.
            /// </summary>
            [JsonIgnore]
            public Response RespType { get; set; }

            internal override string Url
            {
                get
                {
                    // The relative path keeps a literal {{host}} prefix instead of an absolute
                    // address.
                    return "{{host}}/v1/userEnter/checkNameEmail";
                }
            }
        }

        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                [JsonProperty("terminalUser")]
                public TerminalUser TerminalUser { get; set; }
            }
            public class TerminalUser
            {
                /// <summary>
                /// Within Response the name CheckNameEmail binds to the nested record class below,
                /// not to the outer container.
                /// </summary>
                [JsonProperty("checkNameEmail")]
                public CheckNameEmail CheckNameEmail { get; set; }

                [JsonProperty("toEmail")]
                public string ToEmail { get; set; }
            }
            public class CheckNameEmail
            {
                [JsonProperty("uuid")]
                public string Uuid { get; set; }
                [JsonProperty("terminalUserName")]
                public string TerminalUserName { get; set; }
                [JsonProperty("userPassword")]
                public string UserPassword { get; set; }
                [JsonProperty("schoolId")]
                public string SchoolId { get; set; }
                /// <summary>
                /// studySection, userType, useState and registrationType map JSON numbers to int; a
                /// missing key leaves 0.
                /// </summary>
                [JsonProperty("studySection")]
                public int StudySection { get; set; }
                [JsonProperty("userType")]
                public int UserType { get; set; }
                [JsonProperty("realName")]
                public string RealName { get; set; }
                [JsonProperty("gender")]
                public bool Gender { get; set; }
                [JsonProperty("email")]
                public string Email { get; set; }
                [JsonProperty("mobilePhone")]
                public string MobilePhone { get; set; }
                [JsonProperty("useState")]
                public int UseState { get; set; }
                /// <summary>
                /// Typed as object, so Json.NET stores whatever token the server sends here, such
                /// as a string, number or nested object, without converting it.
                /// </summary>
                [JsonProperty("registerTime")]
                public object RegisterTime { get; set; }
                [JsonProperty("lastLoginTime")]
                public object LastLoginTime { get; set; }
                [JsonProperty("registrationType")]
                public int RegistrationType { get; set; }
                [JsonProperty("classId")]
                public string ClassId { get; set; }
            }
        }
    }
}
