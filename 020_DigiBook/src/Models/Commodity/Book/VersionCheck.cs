/*
 * Describes the version-check endpoint and its payloads. Request sends a terminal type, PC by
 * default, to a URL template that starts with a {{host}} placeholder. Response wraps Info through
 * ResponseBase and a RespBody. Version and VersionInfo are separate shapes for a dedicated client,
 * with different JSON keys and types for similar fields.
 */
using Newtonsoft.Json;
using System;

namespace DigiBook.Models.Commodity.Book
{
    /// <summary>
    /// 版本升级检测
    /// </summary>
    public class VersionCheck
    {
        public class Request : RequestBase, IPlatformPublic, IMethodGet, IServiceApi, IDataTypeQuery
        {
            /// <summary>
            /// JsonIgnore keeps RespType out of the serialized request, so of this class's own
            /// members only terminalType is written.
            /// </summary>
            [JsonIgnore]
            public Response RespType { get; set; }

            /// <summary>
            /// Defaults to PC when the caller sets nothing, so a new Request already carries a
            /// terminal type.
            /// </summary>
            [JsonProperty("terminalType")]
            public string TerminalType { get; set; } = "PC";

            /// <summary>
            /// The {{host}} token is part of the literal string; nothing in this class replaces it.
            /// </summary>
            internal override string Url => "{{host}}/api/v1/versions/versionByterminalType";
        }

        /// <summary>
        /// RespBody is the type argument to ResponseBase and holds the object read from the info
        /// key.
        /// </summary>
        public class Response : ResponseBase<Response.RespBody>
        {
            public class RespBody
            {
                [JsonProperty("info")]
                public Info Info { get; set; }
            }
            public class Info
            {
                /// <summary>
                /// 版本号
                /// </summary>
                [JsonProperty("versionNumber")]
                public string VersionNumber { get; set; }

                /// <summary>
                /// 唯一标识
                /// </summary>
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                /// <summary>
                /// 终端类型
                /// </summary>
                [JsonProperty("terminalType")]
                public string TerminalType { get; set; }

                /// <summary>
                /// 下载链接
                /// </summary>
                [JsonProperty("downLinks")]
                public string DownLinks { get; set; }

                /// <summary>
                /// 更新人
                /// </summary>
                [JsonProperty("updatePerson")]
                public string UpdatePerson { get; set; }

                /// <summary>
                /// 更新描述
                /// </summary>
                [JsonProperty("updateDescribe")]
                public string UpdateDescribe { get; set; }

                /// <summary>
                /// 更新时间
                /// </summary>
                [JsonProperty("updateTime")]
                public int? UpdateTime { get; set; }

                /// <summary>
                /// The key is IsUpdate with a capital I; when reading, Json.NET also matches
                /// isUpdate, because its property matching falls back to ignoring case.
                /// </summary>
                [JsonProperty("IsUpdate")]
                public bool? IsUpdate { get; set; }
            }

        }

        /// <summary>
        /// 专用客户端--产品版本信息 与删除
        /// </summary>
        public class Version
        {
            [JsonProperty("code")]
            public int? Code { get; set; }

            [JsonProperty("createTime")]
            public string CreateTime { get; set; }

            /// <summary>
            /// Named Version1 because C# forbids a member with the same name as its enclosing class
            /// Version; the JSON key stays version.
            /// </summary>
            [JsonProperty("version")]
            public string Version1 { get; set; }

            /// <summary>
            /// The url key lands in DownLink, while Response.Info reads downLinks and
            /// VersionInfo.Info reads downloadLink.
            /// </summary>
            [JsonProperty("url")]
            public string DownLink { get; set; }

            /// <summary>
            /// A lower-case isUpdate key and a nullable bool, so a reply without the key leaves
            /// IsUpdate null rather than false.
            /// </summary>
            [JsonProperty("isUpdate")]
            public bool? IsUpdate { get; set; }
        }

        /// <summary>
        /// 专用客户端--版本更新接口
        /// </summary>
        public class VersionInfo
        {
            /// <summary>
            /// Code is a string here, whereas Version.Code is a nullable int.
            /// </summary>
            [JsonProperty("code")]
            public string Code { get; set; }

            [JsonProperty("message")]
            public string Message { get; set; }

            [JsonProperty("data")]
            public Info Data { get; set; }

            /// <summary>
            /// A separate type from Response.Info: it has downloadLink and forcedUpdate, keeps
            /// updateTime as a string rather than an int?, and adds isDeleted.
            /// </summary>
            public class Info
            {
                /// <summary>
                /// 唯一标识
                /// </summary>
                [JsonProperty("uuid")]
                public string Uuid { get; set; }

                /// <summary>
                /// 版本号
                /// </summary>
                [JsonProperty("versionNumber")]
                public string VersionNumber { get; set; }

                /// <summary>
                /// 终端类型
                /// </summary>
                [JsonProperty("terminalType")]
                public string TerminalType { get; set; }

                /// <summary>
                /// 下载链接
                /// </summary>
                [JsonProperty("downloadLink")]
                public string DownloadLink { get; set; }

                /// <summary>
                /// 更新描述
                /// </summary>
                [JsonProperty("updateDescribe")]
                public string UpdateDescribe { get; set; }

                /// <summary>
                /// 是否强制更新（0.不强制更新，1.强制更新）
                /// </summary>
                [JsonProperty("forcedUpdate")]
                public string ForcedUpdate { get; set; }

                /// <summary>
                /// 更新人
                /// </summary>
                [JsonProperty("updatePerson")]
                public string UpdatePerson { get; set; }

                /// <summary>
                /// 更新时间
                /// </summary>
                [JsonProperty("updateTime")]
                public string UpdateTime { get; set; }

                /// <summary>
                /// 删除 0-未删除，1-已删除
                /// </summary>
                [JsonProperty("isDeleted")]
                public string IsDeleted { get; set; }
            }
        }
    }
}
