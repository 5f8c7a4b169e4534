/*
 * Holds process-wide static state: the signed-in account, saved login records, authorization text
 * and three flags. It also returns the application's base directory.
 */
using System;
using System.Collections.Generic;

namespace Student.Entity
{
    public class GlobalData
    {
        public static StudentAccount User { get; set; }
        public static bool IsShuttingDown = false;

        public static List<LoginInfoModel> UserLogs { get; set; }
        public static bool IsLoginWindow = true;
        public static string AuthorizeData;
        public static bool NotAuthorize = false;

        public static string GetCurrentPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
