/*
 * Payload passed to savechanges, holding the sending control and optional data.
 */
namespace DigiBook.Controls
{
    public class MessageEntity
    {
        public object Sender{ get; set; }
        public object Data { get; set;}
        
    }
}
