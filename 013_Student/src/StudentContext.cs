/*
 * Holds the current student account and hooks request and response callbacks into HttpEngine,
 * which take effect only after SetHttpInterceptor has run. ReadyToRequest adds an Analyse-Agent
 * header and, for untagged or REQUIRE_AUTH_HEADER requests, the token of GlobalData.User.
 * ReadyToResponse reacts to the AUTHFAILED tag by showing an information window that offers a
 * restart.
 */
using System.Net;
using GalaSoft.MvvmLight.Messaging;
using Newtonsoft.Json;
using NLog;
using Student.Entity;
using Student.Util;

namespace Student
{
    public class StudentContext
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public static StudentAccount CurrentUser { get; set; }

        public static void SetHttpInterceptor()
        {
            HttpEngine.ReadyToRequest = ReadyToRequest;
            HttpEngine.ReadyToResponse = ReadyToResponse;
        }

        public static bool ReadyToRequest(string tag, HttpWebRequest request)
        {
            // Removing the header first means a blank value is replaced instead of being
            // duplicated.
            if (string.IsNullOrEmpty(request.Headers["Analyse-Agent"]))
            {
                request.Headers.Remove("Analyse-Agent");
                request.Headers.Add("Analyse-Agent", JsonConvert.SerializeObject(SystemHelper.Agent));
            }

            if (string.IsNullOrEmpty(tag) || tag == "REQUIRE_AUTH_HEADER")
            {
                if (GlobalData.User == null)
                {
                    logger.Error("the current user of digicontext is null");
                    // Without a current user, the request is reported as not ready and no token
                    // header is added.
                    return false;
                }

                request.Headers.Add("token", GlobalData.User.Token);
                return true;
            }

            // IGNORE_AUTH_HEADER and any other unknown tag go through with no token header.
            if (tag == "IGNORE_AUTH_HEADER")
            {
                return true;
            }
            return true;
        }

        public static bool ReadyToResponse(string tag, HttpWebResponse response)
        {
            if ("AUTHFAILED" == tag)
            {
                if (!GlobalData.IsShuttingDown)
                {
                    // Dispatcher.Invoke shows the window on the UI thread and blocks the caller
                    // until that delegate returns.
                    App.Current.Dispatcher.Invoke(() =>
                    {
                        AppViewModel.ShowInfomationWindow("用户身份信息已过期", AppViewModel.restart, "请重新登录", "pack://application:,,,/Student;component/Resources/Images/MainPage/img_duanwang@2x.png");
                    });
                }

                return true;
            }

            return true;
        }
    }
}
