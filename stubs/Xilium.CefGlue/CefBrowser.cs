// Stand-in for Xilium.CefGlue.CefBrowser and CefFrame (Chromium, a renderer, not served): only the members DesktopTool
// and the modules of 005/013 call. The stand-in never creates a browser (CefWebBrowser.Browser stays null).
namespace Xilium.CefGlue
{
    public abstract class CefBrowser
    {
        public abstract CefFrame GetMainFrame();

        public abstract CefFrame GetFocusedFrame();
    }

    public abstract class CefFrame
    {
        public abstract string Url { get; }

        public abstract void LoadUrl(string url);

        public abstract void ExecuteJavaScript(string code, string url, int line);
    }
}
