/*
 * Pairs a file id with its file name as plain strings.
 */
namespace DigiBook.Entity.Book
{
    public class filePathModel
    {
        public string fileId { get; set; }
        public string fileName { get; set; }
    }
}
