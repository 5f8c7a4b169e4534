using System;
using NLog;
using Rostrum.MessageHub;

namespace DesktopTool
{
    /// <summary>
    /// The teacher's pages (password reset, links opened from a page): "InfoModified" "1" (password changed) raises
    /// "AterForgetPWD", "closeWindow" closes the window the module sits in, and the preview / new-window tags go to
    /// the program's message hub (CefMessage.HubMessages); "getCefData" and "getMethodNameList" are answered by AnswerPage.
    /// </summary>
    public class ClassPrepareModule : CefModuleBase
    {
        private static Logger logger = LogManager.GetLogger(typeof(ClassPrepareModule).FullName);

        public ClassPrepareModule(string startUpSite)
            : base(startUpSite)
        {
            ModeuleIdentity = enumModule.ClassPrepare;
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
                        if (tagContent.content == "1")
                        {
                            logger.Info("收到信息修改完毕通知：已修改密码");
                            MessageHub.Execute("AterForgetPWD");
                        }
                    }
                    else if (tagContent.tag == "closewindow")
                    {
                        Dispatcher.BeginInvoke(new Action(() => ParetnWin?.Close()));
                    }
                    else if (CefMessage.HubMessages.TryGetValue(tagContent.tag, out string hubMessage))
                    {
                        MessageHub.Execute(hubMessage, tagContent.content);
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
