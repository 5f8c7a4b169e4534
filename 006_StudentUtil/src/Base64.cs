using System;
using System.Text;

namespace Student.Util
{
    /// <summary>
    /// UTF-8 Base64 text (same rules as DigiBook.Utils.Base64): null or empty gives "", text that can't be decoded is returned as it is.
    /// </summary>
    public sealed class Base64
    {
        public static string EncodeBase64(string source)
        {
            if (string.IsNullOrEmpty(source)) { return ""; }
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(source));
        }

        public static string DecodeBase64(string result)
        {
            if (string.IsNullOrEmpty(result)) { return ""; }
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(result));
            }
            catch
            {
                return result;
            }
        }
    }
}
