// Stands in for the back end's endpoints that only the student client (Student.Util) calls: class audit and
// lesson state, open-book tasks, the new-student entry, WeChat scan login and bind, and the homework licence
// (refused). Its data comes from student.json beside the program (merged into Data; keys Data has win).
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StubServer
{
    public partial class Server
    {
        private void RegisterStudent()
        {
            Merge("student.json");

            Map("GET", "/task-center/app/v1/student/class/audit", c =>
            {
                JObject user = User(c);
                JToken auth = StudentClass(user);
                JToken audit = List("classAudits").FirstOrDefault(a => (string)a["userId"] == (string)user["uuid"] && (string)a["classId"] == (string)auth["classId"]);
                return new { classId = auth["classId"], className = auth["className"], auditCode = (int?)audit?["auditCode"] ?? 0 };
            });
            Map("GET", "/task-center/app/v1/student/class/isBeginClass", c =>
            {
                string classId = (string)StudentClass(User(c))["classId"];
                JToken lesson = List("classLessons").FirstOrDefault(l => (string)l["classId"] == classId);
                JToken teacher = List("users").FirstOrDefault(u => u["userAuths"].Any(a => (string)a["roleId"] == "teacher" && (string)a["classId"] == classId));
                return new { classId, isBeginClass = (bool?)lesson?["isBeginClass"] ?? false, teacherName = (string)teacher?["realName"] };
            });
            Map("POST", "/task-center/app/v1/student/task/openBook/complete", c =>
            {
                string uid = (string)User(c)["uuid"], id = (string)c.Json["studentTaskId"];
                JToken task = List("studentTasks").FirstOrDefault(t => (string)t["studentTaskId"] == id && (string)t["userId"] == uid) ?? throw new Fail(404, "任务不存在");
                task["status"] = 1;
                return task;
            });
            Map("GET", "/authe-center/newStudent/isShowButton", c => (bool?)Data["newStudentChannel"] ?? false);

            // the homework licence is a licence check: this stand-in never grants it
            Map("GET", "/manage/auth/uuas-manage/v1/homeWorkOrganization/check/authorize", c => { User(c); throw new Fail(400, "学校未开通作业服务"); });
            Map("POST", "/manage/auth/uuas-manage/v1/homeWorkOrganization/authorize", c => { User(c); throw new Fail(400, "学校未开通作业服务"); });

            // WeChat scan: the WeChat accounts of the data file; a bound one signs its user in
            Map("POST", "/authe-center/thirdparty-login", c =>
            {
                JToken wx = ThirdParty((string)c.Json["openId"]);
                JToken user = List("users").FirstOrDefault(u => (string)u["uuid"] == (string)wx["userId"]);
                return new { openId = wx["openId"], unionId = wx["unionId"], bind = user != null, userId = (string)wx["userId"] ?? "", token = user == null ? null : NewToken((JObject)user) };
            });
            // binds the WeChat account to the user of the token in the body (or the "token" header)
            Map("POST", "/opengateway/authe-center/thirdparty-bind", c =>
            {
                JToken b = c.Json;
                JToken wx = ThirdParty((string)b["openId"]);
                JObject user = null;
                lock (Tokens)
                    Tokens.TryGetValue((string)b["token"] ?? "", out user);
                user = user ?? User(c);
                if ((string)wx["unionId"] != (string)b["unionId"])
                    throw new Fail(400, "微信账号信息不符");
                wx["userId"] = user["uuid"];
                return new { openId = wx["openId"], userId = wx["userId"] };
            });
        }

        /// <summary>The user's class membership (orgType 2); Fail 404 when it has none.</summary>
        private static JToken StudentClass(JObject user)
        {
            return user["userAuths"]?.FirstOrDefault(a => (int?)a["orgType"] == 2 && a["classId"] != null) ?? throw new Fail(404, "未加入班级");
        }

        /// <summary>The WeChat (kind "wechat") or QQ ("qq") account of an openId in the data file; Fail 404 when there is none.</summary>
        private JToken ThirdParty(string openId, string kind = "wechat")
        {
            return List(kind + "Users").FirstOrDefault(w => (string)w["openId"] == openId) ?? throw new Fail(404, (kind == "qq" ? "QQ" : "微信") + "账号不存在");
        }
    }
}
