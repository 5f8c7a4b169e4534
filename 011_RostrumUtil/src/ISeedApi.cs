using Rostrum.BusinessContext;

namespace Rostrum.Util
{
    /// <summary>
    /// iSeed entitlement: whether the user is shown the iSeed entry.
    /// </summary>
    public class ISeedApi
    {
        public bool IsShowButton(ref int code, ref bool data, ref string msg)
        {
            var resp = HttpEngine.Send<bool>("GET", BusinessUrl.IsShowButton, null, HttpEngine.REQUIRE_AUTH_HEADER, ref msg);
            if (resp == null) return false;
            code = resp.Code;
            data = resp.Data;
            return resp.Code == 200;
        }
    }
}
