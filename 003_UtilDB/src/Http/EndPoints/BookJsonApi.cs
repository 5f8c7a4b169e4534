using Util.Http.Model;

namespace Util.Http.EndPoints
{
    public static class BookJsonApi
    {
        /// <summary>
        /// The book's offline index; null when the call fails (reason in msg).
        /// </summary>
        public static ResultInfo<ApeBookIndex> GetBookIndexJson(string uuid, out string msg)
        {
            ResultInfo<ApeBookIndex> r = HttpEngine.SendResult<ApeBookIndex>("GET", HttpEngine.Query(ApiUrl.BookIndex, "uuid", uuid), null, HttpEngine.REQUIRE_AUTH_HEADER, out msg);
            return r != null && r.Code == HttpEngine.SUCCESS_CODE ? r : null;
        }
    }
}
