namespace DigiBook.Message
{
    public class Constant
    {
        /// <summary>
        /// The receiving window must handle this same message ID.
        /// </summary>
        public static readonly int WM_JSTOCSHARP = 0x004A;

    }
    /// <summary>
    /// Sender.Notify serializes this class, so the field names become the JSON keys "tag" and
    /// "content".
    /// </summary>
    public class TagContent
    {
        /** @param tag 消息标记
         * @param content 消息内容
         */
        public string tag;
        public string content;
    }
}
