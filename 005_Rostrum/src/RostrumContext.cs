/*
 * Installs static request and response hooks on HttpEngine and holds the signed-in account that
 * those hooks read. SetHttpInterceptor has to run before the hooks take effect, and CurrentUser
 * has to be set before any auth-tagged request. Before each request, the request hook adds an
 * Analyse-Agent header built from SystemHelper.Agent if that header is missing or empty. For an
 * empty tag or REQUIRE_AUTH_HEADER it also adds a token header. After a response tagged
 * AUTHFAILED, the response hook offers a re-login prompt on the UI thread.
 */
using Newtonsoft.Json;
using NLog;
using Rostrum.Controls;
using Rostrum.Entity;
using Rostrum.MessageHub;
using Rostrum.Util;
using System.Net;
using System.Windows;

namespace Rostrum
{
    public class RostrumContext
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        static public Account CurrentUser { get; set; }

        public static void SetHttpInterceptor()
        {
            HttpEngine.ReadyToRequest = ReadyToRequest;
            HttpEngine.ReadyToResponse = ReadyToResponse;
        }

        #region http interceptor
        public static bool ReadyToRequest(string tag, HttpWebRequest request)
        {
            if (string.IsNullOrEmpty(request.Headers["Analyse-Agent"]))
            {
                // Removing the header first keeps an existing empty header from being duplicated
                // by the Add.
                request.Headers.Remove("Analyse-Agent");
                request.Headers.Add("Analyse-Agent", JsonConvert.SerializeObject(SystemHelper.Agent));
            }
            if (string.IsNullOrEmpty(tag) || tag == "REQUIRE_AUTH_HEADER")
            {
                // An auth-tagged request with no account logs an error and returns false, and no
                // token is added.
                if (CurrentUser == null)
                {
                    logger.Error("the current user of digicontext is null");
                    return false;
                }
                request.Headers.Add("token", CurrentUser.Token);
                return true;
            }
            if (tag == "IGNORE_AUTH_HEADER")
            {
                // IGNORE_AUTH_HEADER, like any other tag that is not empty, passes without a
                // token.
                return true;
            }
            return true;
        }

        public static bool ReadyToResponse(string tag, HttpWebResponse response)
        {
            if (tag == "AUTHFAILED")
            {
                // Skipped during shutdown. Dispatcher.Invoke is synchronous, so the calling thread
                // waits until the dialog closes. Only a Yes answer sends Relogin with false.
                if (!GlobalData.IsShuttingDown)
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        if (DialogResultEx.Yes == MessageBoxWindow.DgShow("用户身份信息已过期", "请重新登录", Application.Current.MainWindow))
                        {
                            MessageHub.MessageHub.Execute("Relogin", false);
                        }
                    });
            }
            return true;
        }


        #endregion



    }
}
