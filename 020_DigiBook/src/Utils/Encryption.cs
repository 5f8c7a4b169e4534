/*
 * Encrypts and decrypts strings with DES using the static 8-byte key and IV below, carrying the
 * ciphertext as Base64 text. Decrypt reverses Encrypt only while both use these same fields.
 * Neither method throws: null input and any failure yield an empty string, and failures are
 * logged.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using NLog;

namespace DigiBook.Utils
{
    public class Encryption
    {
        public static NLog.Logger logger = LogManager.GetLogger("Encryption");

        private static byte[] Iv64 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        private static byte[] byKey64 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        public static string Encrypt(string strText)
        {
            if (strText == null){ return "";}
            try
            {
                // The provider's defaults apply, CBC mode with PKCS7 padding, so output is whole
                // 8-byte blocks. 5 bytes of UTF-8 become 8 bytes and 12 Base64 characters, while 8
                // bytes gain a full padding block, giving 16.
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(strText);

                MemoryStream ms = new MemoryStream();

                CryptoStream encStream = new CryptoStream(ms, des.CreateEncryptor(byKey64, Iv64), CryptoStreamMode.Write);

                encStream.Write(inputByteArray, 0, inputByteArray.Length);
                encStream.FlushFinalBlock();

                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return "";
            }
        }

        public static string Decrypt(string strText)
        {     
            if (strText == null){ return "";}
            byte[] inputByteArray = new byte[strText.Length];

            try
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                inputByteArray = Convert.FromBase64String(strText);
                MemoryStream ms = new MemoryStream();

                CryptoStream encStream = new CryptoStream(ms, des.CreateDecryptor(byKey64, Iv64), CryptoStreamMode.Write);

                encStream.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock checks and strips the padding, so a wrong key or damaged text
                // usually throws here and the method returns an empty string.
                encStream.FlushFinalBlock();

                System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                return encoding.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return "";
            }
        }
    }
}
