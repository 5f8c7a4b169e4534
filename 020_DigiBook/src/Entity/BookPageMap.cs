using Newtonsoft.Json;
using System.Collections.Generic;

namespace gep.bookCore.entities.lantevan
{
    /// <summary>
    /// 页码表：a book's pages as the server sends them (LANTEVANDigiBusiness.GetOnlineBook), each
    /// with the chapter it belongs to. The shelf keeps it as bookPageMap.json beside the book.
    /// </summary>
    public class BookPageMap
    {
        [JsonProperty("bookId")]
        public string BookId { get; set; }

        [JsonProperty("pages")]
        public List<BookPageMapItem> Pages { get; set; }
    }

    public class BookPageMapItem
    {
        /// <summary>
        /// 页码，从 1 开始
        /// </summary>
        [JsonProperty("page")]
        public int Page { get; set; }

        [JsonProperty("chapterId")]
        public string ChapterId { get; set; }
    }
}
