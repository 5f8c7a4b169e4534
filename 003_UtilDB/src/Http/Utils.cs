using System;

namespace Util.Http
{
    public static class Utils
    {
        /// <summary>
        /// Percent-encodes a text for use in a URL (UTF-8); null gives "".
        /// </summary>
        public static string UrlEncode(string text)
        {
            return string.IsNullOrEmpty(text) ? "" : Uri.EscapeDataString(text);
        }
    }
}
