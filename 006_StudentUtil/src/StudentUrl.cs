using System.Configuration;

namespace Student.Util
{
    /// <summary>
    /// Student-only API addresses that Rostrum.BusinessContext.BusinessUrl does not hold (same endpoint key, MelnetorEndPoint).
    /// </summary>
    internal static class StudentUrl
    {
        private static readonly string EndPoint = ConfigurationManager.AppSettings["MelnetorEndPoint"];

        //班级审核状态
        public static string ClassAudit => EndPoint + "/task-center/app/v1/student/class/audit";
        //班级是否在上课
        public static string IsBeginClass => EndPoint + "/task-center/app/v1/student/class/isBeginClass";
        //完成打开教材任务
        public static string CompleteOpenBookTask => EndPoint + "/task-center/app/v1/student/task/openBook/complete";
        //是否显示新生通道
        public static string ShowNewStudentButton => EndPoint + "/authe-center/newStudent/isShowButton";
    }
}
