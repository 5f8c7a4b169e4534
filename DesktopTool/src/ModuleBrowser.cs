using Xilium.CefGlue.WindowsForms;

namespace DesktopTool
{
    /// <summary>
    /// The browser control of a module (CefModuleBase.browser): host-to-page calls run in the focused frame.
    /// </summary>
    public class ModuleBrowser : CefWebBrowser
    {
        public void ExecuteJavaScript(string code, string url, int line)
        {
            Browser?.GetFocusedFrame()?.ExecuteJavaScript(code, url, line);
        }
    }
}
