// Stands in for the back end's page-map endpoint that the shelf's SaveJson calls
// (LANTEVANDigiBusiness.GetOnlineBook): a book's pages, each with the chapter it belongs to, built
// from the book's index (its catalog: chapter title and first page) and its chapters in the data file.
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public partial class Server
    {
        private void RegisterPageMap()
        {
            Map("GET", "/book/v1/pagemap", c =>
            {
                User(c);
                string id = c.Arg("uuid");
                Book(id);
                JToken index = Data["bookIndex"]?[id] ?? throw new Fail(404, "书籍页码表不存在");
                var catalog = index["catalog"].OrderBy(e => (int)e["page"]).ToList();
                var chapters = List("chapters").Where(ch => (string)ch["bookId"] == id).ToList();
                return new
                {
                    bookId = id,
                    pages = Enumerable.Range(1, (int)index["pages"]).Select(p => new
                    {
                        page = p,
                        chapterId = (string)chapters.FirstOrDefault(ch => (string)ch["name"] == (string)catalog.LastOrDefault(e => (int)e["page"] <= p)?["title"])?["chapterId"]
                    })
                };
            });
        }
    }
}
