/*
 * A plain holder pairing a tag string with its content string.
 */
namespace Rostrum.MessageHub
{
    public class TagContent
    {
        public string tag;
        public string content;
    }
}
