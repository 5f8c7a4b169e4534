using System;
using NLog;
using Rostrum.MessageHub;

namespace DesktopTool
{
    /// <summary>
    /// A preview window's page (ApplicationViewModel preview slots): "closeWindow" closes the window, and the preview /
    /// new-window tags go to the program's message hub and "getCefData" / "getMethodNameList" are answered like in
    /// ClassPrepareModule.
    /// </summary>
    public class PreviewModule : CefModuleBase
    {
        private static Logger logger = LogManager.GetLogger(typeof(PreviewModule).FullName);

        public PreviewModule(string startUpSite)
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
                    if (tagContent.tag == "closewindow")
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
