/*
 * Holds the single callback LoginHandler uses to report failure text.
 */
namespace DigiBook.SDK
{
    class MessageHandler
    {
        public MessageCallback OnMessageCallback;

        public delegate void MessageCallback(string msg);
    }
}
