using System;
using System.Text;

namespace Rostrum.Util
{
    /// <summary>
    /// 进行Base64位转换的类
    /// </summary>
    public sealed class Base64
    {
        /// <summary>
        /// 将指定的字符串采用指定的编码编码为Base64位字符串
        /// </summary>
        /// <param name="encode">字符编码</param>
        /// <param name="source">要进行Base64编码的字符串</param>
        /// <returns>Base64编码的字符串</returns>
        public static string EncodeBase64(System.Text.Encoding encode, string source)
        {
            if (source == null) { return ""; }
            string result = "";
            byte[] bytes = encode.GetBytes(source);
            try
            {
                result = Convert.ToBase64String(bytes);
            }
            catch
            {
                result = source;
            }
            return result;
        }

        /// <summary>
        /// 将指定的字符串自动UTF8编码为Base64位字符串
        /// </summary>
        /// <param name="source">要进行Base64编码的字符串</param>
        /// <returns>Base64编码的字符串</returns>
        public static string EncodeBase64(string source)
        {
            if (source == null || source == "") { return ""; }
            return EncodeBase64(System.Text.Encoding.UTF8, source);
        }

        /// <summary>
        /// 将指定的Base64位字符串按照指定的字符编码解码
        /// </summary>
        /// <param name="encode">字符编码</param>
        /// <param name="result">待解码的Base64位字符串</param>
        /// <returns>解码后的字符串</returns>
        public static string DecodeBase64(System.Text.Encoding encode, string result)
        {
            if (result == null) { return ""; }
            string decode = "";
            try
            {
                byte[] bytes = Convert.FromBase64String(result);
                decode = encode.GetString(bytes);
            }
            catch
            {
                decode = result;
            }
            return decode;
        }

        /// <summary>
        /// 将指定的Base64位字符串按照系统UTF8编码解码
        /// </summary>
        /// <param name="result">待解码的Base64位字符串</param>
        /// <returns>解码后的字符串</returns>
        public static string DecodeBase64(string result)
        {
            if(result == null||result == "") { return ""; }
            return DecodeBase64(System.Text.Encoding.UTF8, result);
        }
    }
}
