/*
 * Reads the signed-in user's message list and marks one message read, both through HttpEngine.Send
 * with the auth tag; each returns true only when the server answers code 200.
 */
using Rostrum.BusinessContext;
using Rostrum.Entity;

namespace Rostrum.Util
{
    /// <summary>
    /// Pop-up (online) messages of the signed-in user.
    /// </summary>
    public class OnlineMsgApi
    {
        public bool QueryUserMsg(ref OnlineMessageList list, ref string msg)
        {
            var resp = HttpEngine.Send<OnlineMessageList>("GET", BusinessUrl.GetUserMsgList, null, HttpEngine.REQUIRE_AUTH_HEADER, ref msg);
            // On failure list keeps its old value and msg holds the reason.
            if (!HttpEngine.Ok(resp)) return false;
            list = resp.Data;
            return true;
        }

        public static bool LabelReadedMsg(string id, ref string errMsg)
        {
            var resp = HttpEngine.Send<object>("POST", BusinessUrl.LabelReadedMsg, new { id }, HttpEngine.REQUIRE_AUTH_HEADER, ref errMsg);
            return HttpEngine.Ok(resp);
        }
    }
}
