using System;
using System.Security.Cryptography;
using System.Text;

namespace Rostrum.Util
{
    /// <summary>
    /// AES-CBC (PKCS7) on UTF-8 text, Base64 cipher text; used for the saved accounts.
    /// </summary>
    public class Encryption
    {
        /// <summary>
        /// keySize is the key length in bytes (16 = AES-128); key and iv are cut or zero-padded to it
        /// and to 16. Null or empty text gives "".
        /// </summary>
        public static string EncodeAES(string text, string key, string iv, int keySize = 16)
        {
            if (string.IsNullOrEmpty(text)) return "";
            using (Aes aes = Create(key, iv, keySize))
            using (ICryptoTransform enc = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Text that is empty, not Base64 or not made with this key gives "".
        /// </summary>
        public static string DecodeAES(string text, string key, string iv, int keySize = 16)
        {
            if (string.IsNullOrEmpty(text)) return "";
            try
            {
                using (Aes aes = Create(key, iv, keySize))
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    byte[] data = Convert.FromBase64String(text);
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static Aes Create(string key, string iv, int keySize)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = Fit(key, keySize);
            aes.IV = Fit(iv, 16);
            return aes;
        }

        private static byte[] Fit(string s, int size)
        {
            byte[] result = new byte[size];
            byte[] src = Encoding.UTF8.GetBytes(s ?? "");
            Array.Copy(src, result, Math.Min(src.Length, size));
            return result;
        }
    }
}
