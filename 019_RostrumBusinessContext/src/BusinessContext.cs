using System.Net.Http;

namespace Rostrum.BusinessContext
{
    /// <summary>
    /// The signed-in user and the session's tracking id, shared by the SDK, the reader and the tracking service.
    /// </summary>
    public class BusinessContext
    {
        /// <summary>
        /// Set at login from the account (DigiSDKContext / LoginHandler map it with AutoMapperHelper).
        /// </summary>
        public static Userinfo CurrentUser = new Userinfo();

        /// <summary>
        /// Id of the current online-time tracking row: made at start, renewed by TrackService every cycle.
        /// </summary>
        public static string TrackID = System.DateTime.Now.ToString("yyyyMMddHHmmssff");

        /// <summary>
        /// One HttpClient for the reader's ranged reads of online PDFs.
        /// </summary>
        public static HttpClient client = new HttpClient();
    }

    /// <summary>
    /// The user as the SDK sees it; property names follow the account the server returns.
    /// </summary>
    public class Userinfo
    {
        public string Uuid { get; set; }
        public string UserName { get; set; }
        public string UserRole { get; set; }
        public string Token { get; set; }
        public string RealName { get; set; }
        /// <summary>Org of the current role (Account.OrgId).</summary>
        public string OrgId { get; set; }
        public string Subject { get; set; }
        public string CurrentGrade { get; set; }
        public string CurrentClass { get; set; }
    }

    /// <summary>
    /// Connection handed to the SDK at init (DigiSDKHandler.SDKInit takes one, optionally).
    /// </summary>
    public interface IConnect
    {
        /// <summary>
        /// Password of the local database (Util.DB.DBEngine.Init).
        /// </summary>
        string DBAesPwd { get; }
    }
}
