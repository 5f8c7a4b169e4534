/*
 * Data contracts serialized with Newtonsoft.Json. RequestBase gives each request a URL template.
 * ResponseBase<TBody> wraps the common envelope of message, code, error fields, timestamp and a
 * typed body. VersionCheck groups a version-query request for terminal type PC with its response
 * shape. It also holds three standalone version shapes whose key names and field types differ from
 * that response and from each other.
 */
using DigiBook.Models;
using Newtonsoft.Json;

namespace Rostrum
{
    public abstract class RequestBase
    {
        /// <summary>
        /// Internal, so only this assembly can supply it. The shown subclass uses a template that
        /// starts with a {{host}} placeholder.
        /// </summary>
        internal abstract string Url { get; }
    }

    public abstract class ResponseBase<TBody>
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// Private but tagged with JsonProperty, so Json.NET writes the "code" key straight into
        /// this field. The initial -1 remains when the payload has no code.
        /// </summary>
        [JsonProperty("code")]
        private int code = -1;

        public int Code
        {
            get
            {
                // A missing code is derived from Error: no error text gives 200, and any error
                // text gives 500. For example, {"error":"x"} without a code reads back as 500. The
                // derived value is stored, so later changes to Error do not alter it.
                if (code == -1 && string.IsNullOrEmpty(Error))
                    code = 200;
                else if (code == -1)
                    code = 500;
                return code;
            }

            set => code = value;
        }

        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("error_description")]
        public string ErrorDescription { get; set; }

        [JsonProperty("timestamp")]
        public string Timestamp { get; set; }

        [JsonProperty("body")]
        public TBody Body { get; set; }
    }

    #region 版本检测

    /// <summary>
    /// 版本号检测
    /// </summary>
    public class VersionCheck
    {

		/// <summary>
		/// RespType names the expected response type and is excluded from the JSON by JsonIgnore.
		/// TerminalType is sent as "PC" unless it is changed.
		/// </summary>
		public class Request : RequestBase, IPlatformPublic, IMethodGet, IServiceApi, IDataTypeQuery
		{
			[JsonIgnore]
			public Response RespType { get; set; }

			[JsonProperty("terminalType")]
			public string TerminalType { get; set; } = "PC";

			internal override string Url => "{{host}}/api/v1/versions/versionByterminalType";
		}

		public class Response : ResponseBase<Response.RespBody>
		{
			public class RespBody
			{
				[JsonProperty("info")]
				public Info Info { get; set; }
			}

			public class Info
			{
				[JsonProperty("versionNumber")]
				public string VersionNumber { get; set; }

				[JsonProperty("uuid")]
				public string Uuid { get; set; }

				[JsonProperty("terminalType")]
				public string TerminalType { get; set; }

				[JsonProperty("downLinks")]
				public string DownLinks { get; set; }

				[JsonProperty("updatePerson")]
				public string UpdatePerson { get; set; }

				[JsonProperty("updateDescribe")]
				public string UpdateDescribe { get; set; }

				/// <summary>
				/// Nullable, so a JSON null or a missing key leaves this null instead of 0.
				/// </summary>
				[JsonProperty("updateTime")]
				public int? UpdateTime { get; set; }

				/// <summary>
				/// Mapped to the capitalized key IsUpdate, unlike the camelCase keys around it.
				/// </summary>
				[JsonProperty("IsUpdate")]
				public bool? IsUpdate { get; set; }
			}
		}

		/// <summary>
		/// Standalone version record. The version string sits in Version1 because a member cannot
		/// share the name of its enclosing type, and DownLink reads the "url" key.
		/// </summary>
		public class Version
        {
            [JsonProperty("code")]
            public int? Code { get; set; }
            [JsonProperty("createTime")]
            public string CreateTime { get; set; }
            [JsonProperty("version")]
            public string Version1 { get; set; }
            [JsonProperty("url")]
            public string DownLink { get; set; }
            [JsonProperty("isUpdate")]
            public bool? IsUpdate { get; set; }
		}
		/// <summary>
		/// Envelope that carries code as a string and its payload under "data", unlike
		/// ResponseBase. Every info field, including flags and times, is kept as a string.
		/// </summary>
		public class VersionInfo
		{
			[JsonProperty("code")]
			public string Code { get; set; }
			[JsonProperty("message")]
			public string Message { get; set; }

			[JsonProperty("data")]
			public Info Data { get; set; }

			public class Info
			{
				[JsonProperty("uuid")]
				public string Uuid { get; set; }

				[JsonProperty("versionNumber")]
				public string VersionNumber { get; set; }

				[JsonProperty("terminalType")]
				public string TerminalType { get; set; }

				[JsonProperty("downloadLink")]
				public string DownloadLink { get; set; }
				
				[JsonProperty("updateDescribe")]
				public string UpdateDescribe { get; set; }

				[JsonProperty("forcedUpdate")]
				public string ForcedUpdate { get; set; }

				[JsonProperty("updatePerson")]
				public string UpdatePerson { get; set; }

				[JsonProperty("updateTime")]
				public string UpdateTime { get; set; }

				[JsonProperty("isDeleted")]
				public string IsDeleted { get; set; }

			}
		}

		/// <summary>
		/// Same envelope as VersionInfo, but its flags are integers and the download choices come
		/// as an array.
		/// </summary>
		public class VersionInfoNew
		{
			[JsonProperty("code")]
			public string Code { get; set; }
			[JsonProperty("message")]
			public string Message { get; set; }
			[JsonProperty("data")]
			public Info Data { get; set; }

			public class Info
			{
				[JsonProperty("ifIncremental")]
				public int IfIncremental { get; set; }
				[JsonProperty("ifUpdate")]
				public int IfUpdate { get; set; }//是否有新版本可更信
				[JsonProperty("isMandatory")]
				public int IsMandatory { get; set; } //是否强制更新
				/// <summary>
				/// One entry per offered package, each giving its link, a target number, a target
				/// version and a description.
				/// </summary>
				[JsonProperty("downloadMes")]
				public DLM[] DownloadMes  { get; set; }
				[JsonProperty("appLength")]
				public double AppLength { get; set; } //安装包大小
			}

			public class DLM
			{ 
				[JsonProperty("downloadLink")]
				public string DownloadLink { get; set; }
				[JsonProperty("targetNumber")]
				public int TargetNumber { get; set; }
				[JsonProperty("targetVersion")]
				public string TargetVersion { get; set; }
				[JsonProperty("updateDescribe")]
				public string UpdateDescribe { get; set; }
			}
		}
	}


    #endregion

}
