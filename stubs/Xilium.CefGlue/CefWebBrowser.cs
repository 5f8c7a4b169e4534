// Stand-in for Xilium.CefGlue.WindowsForms.CefWebBrowser (the Chromium WinForms control, a renderer, not served): only
// the members DesktopTool and the modules of 005/013 call. It draws nothing and never creates a browser.
using System.Windows.Forms;

namespace Xilium.CefGlue.WindowsForms
{
    public class CefWebBrowser : Control
    {
        /// <summary>The page the browser opens once it is created.</summary>
        public string StartUrl { get; set; }

        /// <summary>The Chromium browser; null until one is created, which the stand-in never does.</summary>
        public CefBrowser Browser { get; protected set; }
    }
}
