using Rostrum.BusinessContext;

namespace Rostrum.Util
{
    /// <summary>
    /// Lesson calls (HttpEngine.ClassApi).
    /// </summary>
    public class ClassApi
    {
        public bool ClassOver(ref string msg)
        {
            var resp = HttpEngine.Send<object>("POST", BusinessUrl.ClassOver, new { }, HttpEngine.REQUIRE_AUTH_HEADER, ref msg);
            return HttpEngine.Ok(resp);
        }

        /// <summary>
        /// Homework licence of the user's school. True when the server answered; code is its verdict
        /// (200 licensed, with the licence text in msg; 201 licensed; 400 unchanged; other: none) and
        /// licensingType comes from desc.
        /// </summary>
        public bool CheckHomeworkAuthorize(out int code, out string msg, out string licensingType)
        {
            code = 0;
            msg = null;
            licensingType = null;
            var resp = HttpEngine.Send<string>("GET", BusinessUrl.CheckHomeworkAuthorize, null, HttpEngine.REQUIRE_AUTH_HEADER, ref msg);
            if (resp == null) return false;
            code = resp.Code;
            msg = resp.Data ?? resp.Message;
            licensingType = resp.desc;
            return true;
        }
    }
}
