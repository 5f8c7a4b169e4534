using Student.Entity;

namespace Student.Util
{
    public class AuthApi
    {
        /// <summary>
        /// The account of a user id, read again from the server (needs the token).
        /// </summary>
        public bool QueryUserInfo(string uuid, out StudentAccount account, out string msg)
        {
            return HttpEngine.Call("GET", Rostrum.BusinessContext.BusinessUrl.QryUserInfo + "?uuid=" + System.Uri.EscapeDataString(uuid ?? ""), null,
                HttpEngine.REQUIRE_AUTH_HEADER, out account, out msg) && account != null;
        }
    }
}
