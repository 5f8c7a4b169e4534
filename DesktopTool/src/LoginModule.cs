using System;
using NLog;
using Rostrum.MessageHub;

namespace DesktopTool
{
    /// <summary>
    /// The profile-completion page shown after login (LoginViewModel.FurtherLogin): when the page reports
    /// "InfoModified", its content ("0" profile done, "1" password changed) goes to the "CompleteUserInfo" handler;
    /// "getCefData" and "getMethodNameList" are answered by AnswerPage.
    /// </summary>
    public class LoginModule : CefModuleBase
    {
        private static Logger logger = LogManager.GetLogger(typeof(LoginModule).FullName);

        public LoginModule(string startUpSite)
            : base(startUpSite)
        {
        }

        public override IntPtr MainWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                if (CefMessage.IsFor(msg, wParam, ModeuleIdentity))
                {
                    TagContent tagContent = CefMessage.Decode(lParam);
                    if (tagContent == null || AnswerPage(tagContent.tag))
                    {
                        return IntPtr.Zero;
                    }
                    if (tagContent.tag == "infomodified")
                    {
                        logger.Info("CompleteUserInfo:" + tagContent.content);
                        MessageHub.Execute("CompleteUserInfo", tagContent.content);
                    }
                }
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
            return IntPtr.Zero;
        }
    }
}
