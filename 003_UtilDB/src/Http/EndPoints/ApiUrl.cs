/*
 * Builds the absolute URLs of the SDK's REST calls by appending fixed paths to the host read from
 * appSettings "MelnetorEndPoint". No URL is stored here: every property builds its string again
 * when it is read. The paths are used by the nested HttpEngine APIs, for example BookIndex by
 * BookJsonApi and ResourceDetail, ResourceToDisk and BadgeData by the upload helpers.
 */
using System.Configuration;

namespace Util.Http.EndPoints
{
    /// <summary>
    /// Paths of the SDK's calls that Rostrum.BusinessContext.BusinessUrl does not name, on the same
    /// server (appSettings "MelnetorEndPoint"). The others (login, login info, filters, upload)
    /// are taken from BusinessUrl.
    /// </summary>
    public static class ApiUrl
    {
        /// <summary>
        /// Nothing is inserted between host and path, and every path starts with "/". A setting
        /// that ends in "/" therefore produces a doubled slash.
        /// </summary>
        private static string Host
        {
            // If the key is missing, the value is null and concatenation leaves only the bare
            // path, which is not an absolute URL.
            get { return ConfigurationManager.AppSettings["MelnetorEndPoint"]; }
        }

        public static string BookFind { get { return Host + "/book/v1/find"; } }
        public static string BookListByIds { get { return Host + "/book/v1/listByIds"; } }
        public static string BookRecommend { get { return Host + "/book/v1/recommend"; } }
        public static string BookCopyright { get { return Host + "/book/v1/copyright"; } }
        /// <summary>
        /// BookJsonApi.GetBookIndexJson calls this as a GET with a "uuid" query parameter.
        /// </summary>
        public static string BookIndex { get { return Host + "/book/v1/index"; } }
        public static string ChapterList { get { return Host + "/book/v1/chapter/list"; } }
        public static string ShareCleanList { get { return Host + "/book/v1/share/clean/list"; } }
        public static string ShareDelete { get { return Host + "/book/v1/share/delete"; } }
        public static string ResourceFiletype { get { return Host + "/resource/v1/filetype"; } }
        public static string ResourceLabel { get { return Host + "/resource/v1/label"; } }
        public static string ResourceUser { get { return Host + "/resource/v1/user"; } }
        public static string ResourceRecommend { get { return Host + "/resource/v1/recommend"; } }
        /// <summary>
        /// GetResDetail calls this as a GET with an "id" query parameter.
        /// </summary>
        public static string ResourceDetail { get { return Host + "/resource/v1/detail"; } }
        /// <summary>
        /// Asyn2ResCenter posts the file dictionary to this path as JSON.
        /// </summary>
        public static string ResourceToDisk { get { return Host + "/resource/v1/disk/add"; } }
        public static string BadgeData { get { return Host + "/analyse/v1/badge"; } }
        public static string TerminalVerifyInit { get { return Host + "/terminal/v1/verify/init"; } }
        public static string TerminalVerify { get { return Host + "/terminal/v1/verify"; } }
    }
}
