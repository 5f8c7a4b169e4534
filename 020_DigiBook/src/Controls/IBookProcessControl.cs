/*
 * Three one-method contracts for saving changes, sending named messages and writing data, each
 * returning a success flag.
 */
namespace DigiBook.Controls
{
    public interface IBPFactory
    {
        bool savechanges(object obj);
    }
    public interface IMessage
    {
        bool sendmBuryingMessage(string name, object obj);
    }
    public interface IWriteData
    {
        bool writedata(object data);
    }



}
