using Newtonsoft.Json;

namespace Util.Http.Entity.BookShare
{
    /// <summary>
    /// A book whose shared resources the user can clean up.
    /// </summary>
    public class ShareCleanItem
    {
        [JsonProperty("bookId")]
        public string BookId { get; set; }

        [JsonProperty("bookName")]
        public string BookName { get; set; }
    }
}
