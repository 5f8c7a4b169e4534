using Newtonsoft.Json;

namespace Student.Util
{
    /// <summary>
    /// Answer of the version check (loginApi.GetVersionInfoNew); same shape as Rostrum.VersionCheck.VersionInfoNew.
    /// </summary>
    public class VersionCheck
    {
        /// <summary>
        /// LoginApi.GetVersionInfoNew serializes the whole envelope, so this class is read from
        /// that text by these JSON names.
        /// </summary>
        public class VersionInfoNew
        {
            /// <summary>
            /// The envelope code is a number, and Json.NET reads it into this string.
            /// </summary>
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
                /// This is null when the answer has no downloadMes.
                /// </summary>
                [JsonProperty("downloadMes")]
                public DLM[] DownloadMes { get; set; }
                /// <summary>
                /// The size is read as a double, so a fractional value is kept.
                /// </summary>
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
}
