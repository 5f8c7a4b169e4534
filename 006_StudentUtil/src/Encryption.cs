using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using NLog;

namespace Student.Util
{
    /// <summary>
    /// AES (CBC, PKCS7) with a UTF-8 key and IV as text; cipher text is Base64. Null or empty text, or a failure, gives "".
    /// </summary>
    public class Encryption
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public static string EncodeAES(string text, string key, string iv)
        {
            if (string.IsNullOrEmpty(text)) { return ""; }
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                using (Aes aes = Create(key, iv))
                using (ICryptoTransform t = aes.CreateEncryptor())
                {
                    return Convert.ToBase64String(t.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return "";
            }
        }

        public static string DecodeAES(string text, string key, string iv)
        {
            if (string.IsNullOrEmpty(text)) { return ""; }
            try
            {
                byte[] data = Convert.FromBase64String(text);
                using (Aes aes = Create(key, iv))
                using (ICryptoTransform t = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return "";
            }
        }

        private static Aes Create(string key, string iv)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.IV = Encoding.UTF8.GetBytes(iv);
            return aes;
        }
    }
}
