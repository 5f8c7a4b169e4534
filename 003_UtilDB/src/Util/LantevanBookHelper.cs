namespace Util
{
    public static class LantevanBookHelper
    {
        /// <summary>
        /// The message shown when the publisher's reader fails to open a book (its codes are
        /// below 0); "" for a book that opened (0 or more).
        /// </summary>
        public static string GetOpenLantevanBookErrMsg(int code)
        {
            return code >= 0 ? "" : "教材打开失败，请稍后再试（错误码：" + code + "）";
        }
    }
}
