using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using NLog;
using Rostrum.BusinessContext;

namespace Util
{
    /// <summary>
    /// DES (Encrypt/Decrypt, keyed on the first 8 characters of SecurContext.GetPwd()), AES-CBC
    /// with a caller's key and IV, and MD5. Cipher text is Base64 of UTF-8 plain text.
    /// </summary>
    public static class Encryption
    {
        private static Logger logger = LogManager.GetLogger(typeof(Encryption).FullName);

        public static string Encrypt(string text)
        {
            return Transform(DesKey(), text, true);
        }

        /// <summary>
        /// "" when the text is not cipher text of Encrypt.
        /// </summary>
        public static string Decrypt(string text)
        {
            return Transform(DesKey(), text, false);
        }

        /// <summary>
        /// key is 16, 24 or 32 characters, iv 16.
        /// </summary>
        public static string EncodeAES(string text, string key, string iv)
        {
            return Transform(Aes(key, iv), text, true);
        }

        public static string DecodeAES(string text, string key, string iv)
        {
            return Transform(Aes(key, iv), text, false);
        }

        /// <summary>
        /// 32 hex digits of the MD5 of the UTF-8 text, in upper case if upper.
        /// </summary>
        public static string MD5Encode(string text, bool upper)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? "")))
                    sb.Append(b.ToString(upper ? "X2" : "x2"));
                return sb.ToString();
            }
        }

        private static SymmetricAlgorithm DesKey()
        {
            byte[] key = Encoding.UTF8.GetBytes(SecurContext.GetPwd().Substring(0, 8));
            return new DESCryptoServiceProvider { Key = key, IV = key };
        }

        private static SymmetricAlgorithm Aes(string key, string iv)
        {
            return new AesCryptoServiceProvider { Key = Encoding.UTF8.GetBytes(key), IV = Encoding.UTF8.GetBytes(iv), Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 };
        }

        private static string Transform(SymmetricAlgorithm alg, string text, bool encrypt)
        {
            if (string.IsNullOrEmpty(text))
                return "";
            using (alg)
            {
                try
                {
                    byte[] input = encrypt ? Encoding.UTF8.GetBytes(text) : Convert.FromBase64String(text);
                    using (var ms = new MemoryStream())
                    {
                        using (var cs = new CryptoStream(ms, encrypt ? alg.CreateEncryptor() : alg.CreateDecryptor(), CryptoStreamMode.Write))
                            cs.Write(input, 0, input.Length);
                        byte[] output = ms.ToArray();
                        return encrypt ? Convert.ToBase64String(output) : Encoding.UTF8.GetString(output);
                    }
                }
                catch (Exception ex) when (!encrypt && (ex is FormatException || ex is CryptographicException))
                {
                    logger.Error(ex);
                    return "";
                }
            }
        }
    }
}
