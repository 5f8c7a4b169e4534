using Rostrum.BusinessContext;
using Student.Entity;

namespace Student.Util
{
    /// <summary>
    /// The signed-in student's class: audit state, lesson state, homework licence, tasks (token needed).
    /// </summary>
    public class ClassApi
    {
        /// <summary>
        /// auditCode of the student's class membership (0 not audited, above 0 audited).
        /// </summary>
        public static bool CheckOnclassInformation(out UserAuth userAuth, out string msg)
        {
            return HttpEngine.Call("GET", StudentUrl.ClassAudit, null, HttpEngine.REQUIRE_AUTH_HEADER, out userAuth, out msg) && userAuth != null;
        }

        /// <summary>
        /// isBeginClass and teacherName of the student's class.
        /// </summary>
        public static bool CheckIsBeginClass(out UserAuth userAuth, out string msg)
        {
            return HttpEngine.Call("GET", StudentUrl.IsBeginClass, null, HttpEngine.REQUIRE_AUTH_HEADER, out userAuth, out msg) && userAuth != null;
        }

        /// <summary>
        /// Homework licence state: code 201 granted, 200 not yet (data = consent text), 400 not available.
        /// True when the server answered.
        /// </summary>
        public static bool CheckHomeworkAuthorize(out int code, out string data, out string msg)
        {
            code = 0;
            data = null;
            if (!HttpEngine.Send("GET", BusinessUrl.CheckHomeworkAuthorize, null, HttpEngine.REQUIRE_AUTH_HEADER, out RespBase<string> resp, out msg))
                return false;
            code = resp.Code;
            data = resp.Data;
            return true;
        }

        public static bool HomeworkAuthorize(out string msg)
        {
            return HttpEngine.Call("POST", BusinessUrl.HomeworkAuthorize, new { }, HttpEngine.REQUIRE_AUTH_HEADER, out object data, out msg);
        }

        /// <summary>
        /// Marks a student's open-the-book task done; code is the server's answer code.
        /// </summary>
        public static bool CompleteOpenBookTask(string studentTaskId, out string code)
        {
            code = null;
            if (!HttpEngine.Send("POST", StudentUrl.CompleteOpenBookTask, new { studentTaskId }, HttpEngine.REQUIRE_AUTH_HEADER, out RespBase<object> resp, out string msg))
                return false;
            code = resp.Code.ToString();
            return resp.Code == HttpEngine.OK;
        }
    }
}
