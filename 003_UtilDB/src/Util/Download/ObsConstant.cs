using System.Configuration;

namespace Util.Download
{
    /// <summary>
    /// Object storage: its address (appSettings "ObsEndPoint"; an object is at
    /// &lt;ObsEndPoint&gt;/&lt;bucket&gt;/&lt;key&gt;) and the bucket names the clients use.
    /// </summary>
    public static class ObsConstant
    {
        public static string EndPoint
        {
            get { return ConfigurationManager.AppSettings["ObsEndPoint"]; }
        }

        /// <summary>
        /// 资源桶名 (covers and resources)
        /// </summary>
        public const string ResourceBucketName = "resource";

        /// <summary>
        /// 产品桶名
        /// </summary>
        public const string ProductBucketName = "product";

        /// <summary>
        /// 应用桶名 (feedback log archives)
        /// </summary>
        public const string ApplicationBucketName = "application";

        /// <summary>
        /// CDN虚拟桶名 (book PDFs and chapter packs)
        /// </summary>
        public const string CDNVirtualBucketName = "cdn";

        /// <summary>
        /// Key prefix of log archives inside ApplicationBucketName.
        /// </summary>
        public const string LogFilesBucketName = "logfiles";
    }
}
