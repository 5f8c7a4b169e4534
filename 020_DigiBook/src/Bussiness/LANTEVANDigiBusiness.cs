using System.Collections.Generic;
using System.Configuration;
using System.Threading.Tasks;
using DigiBook.Utils;
using gep.bookCore.entities.lantevan;
using Newtonsoft.Json;
using Util.Http.Model;

namespace DigiBook.Bussiness
{
    /// <summary>
    /// Calls of the textbook server for books read online.
    /// </summary>
    public class LANTEVANDigiBusiness
    {
        /// <summary>
        /// The book's page map, fetched off the calling thread; null when the call fails, Data null
        /// when the server has none.
        /// </summary>
        public Task<ResultInfo<BookPageMap>> GetOnlineBook(string uuid)
        {
            return Task.Run(() =>
            {
                string json = HttpReq.GetRequest(ConfigurationManager.AppSettings["MelnetorEndPoint"] + "/book/v1/pagemap",
                    new Dictionary<string, string> { { "uuid", uuid } }, new Dictionary<string, string> { { "token", DigiContext.CurrentUser?.Token } }, true);
                return json == null ? null : JsonConvert.DeserializeObject<ResultInfo<BookPageMap>>(json);
            });
        }
    }
}
