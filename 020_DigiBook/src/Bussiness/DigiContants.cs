/*
 * Exposes static settings for the business layer. Each property reads its value again on every
 * access instead of caching it, so a change at the source shows on the next read. The key comes
 * from the security context, and each bucket name is passed through unchanged from the
 * object-storage constants in the download utilities.
 */
namespace DigiBook.Bussiness
{
    public class DigiContants
    {
        public static string BookIndexPathEncKey
        {
            get
            {
                // Looked up fresh on every read; nothing in this class stores the key.
                return Rostrum.BusinessContext.SecurContext.GetPdfKey();
            }
        }

        /// <summary>
        /// 资源桶名
        /// </summary>
        public static string ResourceBucketName
        {
            get
            {
                return Util.Download.ObsConstant.ResourceBucketName;
            }
        }

        /// <summary>
        /// 产品桶名
        /// </summary>
        public static string ProductBucketName
        {
            get
            {
                return Util.Download.ObsConstant.ProductBucketName;
            }
        }

        public static string ApplicationBucketName
        {
            get
            {
                return Util.Download.ObsConstant.ApplicationBucketName;
            }
        }

        public static string LogFilesBucketName
        {
            get
            {
                return Util.Download.ObsConstant.LogFilesBucketName;
            }
        }

        /// <summary>
        /// CDN虚拟桶名
        /// </summary>
        public static string CDNVirtualBucketName
        {
            get
            {
                return Util.Download.ObsConstant.CDNVirtualBucketName;
            }
        }
    }
}
