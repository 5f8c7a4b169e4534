using System;
using Rostrum.BusinessContext;
using Rostrum.Entity;

namespace Rostrum.Util
{
    /// <summary>
    /// User records of the signed-in session.
    /// </summary>
    public class AuthApi
    {
        /// <summary>
        /// Reloads a user by uuid; the account comes back without token and password.
        /// </summary>
        public bool QueryUserInfo(string uuid, ref Account account, ref string msg)
        {
            var resp = HttpEngine.Send<Account>("GET", BusinessUrl.QryUserInfo + "?uuid=" + Uri.EscapeDataString(uuid ?? ""), null, HttpEngine.REQUIRE_AUTH_HEADER, ref msg);
            if (!HttpEngine.Ok(resp) || resp.Data == null) return false;
            account = resp.Data;
            return true;
        }
    }
}
