/*
 * Supplies fixed strings for account AES use, the sn, key and password values, a file-index key,
 * object storage keys and an education activation id. Each value is a private static readonly
 * literal compiled into the class, not read from configuration. Each getter returns its field
 * unchanged, so changing a value means changing this class.
 */
namespace Rostrum.BusinessContext
{
    /// <summary>
    /// 安全相关配置类
    /// </summary>
    public class SecurContext
    {
        private static readonly string AccAesKey = "ACC_AES_KEY_HERE"; //账号加解密key
        private static readonly string AccAesIV = "ACC_AES_IV_HERE_";  //账号加解密盐值

        private static readonly string sn = "SN_PLACEHOLDER";
        private static readonly string key = "KEY_PLACEHOLDER";
        private static readonly string password = "PASSWORD_PLACEHOLDER";

        //获取账号加解密key
        public static string GetAccAesKey()
        {
            return AccAesKey;
        }

        //获取账号加解密盐值
        public static string GetAccAesIV()
        {
            return AccAesIV;
        }

        //获取sn
        public static string Getsn()
        {
            return sn;
        }

        //获取key
        public static string Getkey()
        {
            return key;
        }
        public static string GetPwd()
        {
            return password;
        }
        // 打开文件索引文件HTTP串 加密KEY
        private static readonly string BookIndexPathEncKey = "BOOK_INDEX_PATH_ENC_KEY_PLACEHOLDER";

        //获取文件索引加密KEY
        public static string GetPdfKey()
        {
            return BookIndexPathEncKey;
        }

        #region 对象存储
        /// <summary>
        /// The access key and secret key are kept in separate fields, so a caller obtains the pair
        /// through two calls, GetObsAK and GetObsSK.
        /// </summary>
        private static readonly string AK = "OBS_ACCESS_KEY_PLACEHOLDER";

        private static readonly string SK = "OBS_SECRET_KEY_PLACEHOLDER";

        #endregion
        //获取对象存储AK
        public static string GetObsAK()
        {
            return AK;
        }
        //获取对象存储SK
        public static string GetObsSK()
        {
            return SK;
        }
        /// <summary>
        /// 教育激活ID
        /// </summary>
        private static readonly string EduActivationId = "EDU_ACTIVATION_ID_PLACEHOLDER";

        //获取教育激活ID
        public static string GetEduActivationId()
        {
            return EduActivationId;
        }
    }
}
