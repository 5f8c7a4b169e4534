using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using Newtonsoft.Json;
using Rostrum.BusinessContext;
using Rostrum.Entity;
using Xilium.CefGlue;

namespace DesktopTool
{
    /// <summary>
    /// Shows one web page (the browser in wfhBrowser). Once shown, ParetnWin is the window it sits in and
    /// MainWindowProc is hooked to that window's messages, so what the page sends (WM_JSTOCSHARP) reaches the
    /// module; the hook is taken off when the module is unloaded.
    /// </summary>
    public class CefModuleBase : UserControl
    {
        public ModuleBrowser browser;

        public WindowsFormsHost wfhBrowser;

        /// <summary>Host method names the page asks for with "getMethodNameList": CefMethod's list, lower-cased.</summary>
        public List<string> methodNameList = new CefMethod().MethodList;

        public enumModule ModeuleIdentity { get; set; }

        public Window ParetnWin { get; private set; }

        /// <summary>The page's main frame; null until the browser has one.</summary>
        public CefFrame cefFrame => browser.Browser?.GetMainFrame();

        private HwndSource hwndSource;

        private readonly HwndSourceHook hook;

        public CefModuleBase(string startUpSite)
        {
            browser = new ModuleBrowser { StartUrl = startUpSite };
            wfhBrowser = new WindowsFormsHost { Child = browser };
            Content = wfhBrowser;
            hook = MainWindowProc;
            Loaded += (s, e) =>
            {
                Unhook();
                ParetnWin = Window.GetWindow(this);
                if (ParetnWin != null)
                {
                    hwndSource = HwndSource.FromHwnd(new WindowInteropHelper(ParetnWin).Handle);
                    hwndSource?.AddHook(hook);
                }
            };
            Unloaded += (s, e) => Unhook();
        }

        private void Unhook()
        {
            hwndSource?.RemoveHook(hook);
            hwndSource = null;
        }

        /// <summary>Messages of the host window; modules override it to answer their page.</summary>
        public virtual IntPtr MainWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// Answers the page's "getcefdata" (the signed-in user, BusinessContext.CurrentUser) and "getmethodnamelist"
        /// (methodNameList) by running script in it; false for any other tag.
        /// </summary>
        protected bool AnswerPage(string tag)
        {
            string js;
            Userinfo user = BusinessContext.CurrentUser;
            if (tag == "getcefdata")
            {
                js = $@"getCefData('{user.Uuid}','{user.Token}','{user.UserRole}','{user.OrgId}','{System.Web.HttpUtility.JavaScriptStringEncode(user.RealName)}')";
            }
            else if (tag == "getmethodnamelist")
            {
                js = $@"SetMethodNameList('{JsonConvert.SerializeObject(methodNameList)}')";
            }
            else
            {
                return false;
            }
            browser.ExecuteJavaScript(js, browser.Browser?.GetFocusedFrame()?.Url, 0);
            return true;
        }

        /// <summary>Opens url in the page, or makes it the start page while there is no browser yet.</summary>
        public void NavigateTo(string url)
        {
            if (cefFrame != null)
            {
                cefFrame.LoadUrl(url);
            }
            else
            {
                browser.StartUrl = url;
            }
        }
    }
}
