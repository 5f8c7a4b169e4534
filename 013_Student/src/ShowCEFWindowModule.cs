/*
 * Runs the page shown in a separate CEF window. The constructor fixes the module identity to
 * ClassPrepare, so MainWindowProc only handles JS messages carrying that identity, and it installs
 * an owner-visibility handler on the SDK. Tags in the posted JSON can request the user's identity,
 * open a textbook with a debounce, return the user's book list, close the current CEF window,
 * report account changes or return method names. An opened book's TeachInfoModel is kept in
 * teachInfo, so hiding the SDK's owner window later reports that book task complete.
 */
using DigiBook.SDK.Context;
using Newtonsoft.Json;
using NLog;
using Student.Entity;
using Student.MessageHub;
using Student.Util;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Student
{
    /// <summary>
    /// 资源库模块
    /// </summary>
    public class ShowCEFWindowModule : CefModuleBase
    {
        private static NLog.Logger logger = LogManager.GetLogger(typeof(ShowCEFWindowModule).FullName);

        /// <summary>
        /// Reader window handle from the last FindWindow lookup; 0 when no window had the title.
        /// </summary>
        private int OpenedLantevanReadeIntPtr;

        /// <summary>
        /// Set only around the open call inside try/finally, so it blocks just the requests
        /// arriving while that block runs.
        /// </summary>
        private bool IsOpenBook = false;

        private TeachInfoModel teachInfo = null;

        /// <summary>
        /// Static counter shared by all ShowCEFWindowModule instances and separate from
        /// MissionModule's; each request's 500 ms timer resets it to 0.
        /// </summary>
        private static int ClickTimes = 0;

        [DllImport("User32.dll", EntryPoint = "FindWindow")]

        private static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// ShowCEFWindowModule
        /// </summary>
        public ShowCEFWindowModule(string startUpSite)
            : base(startUpSite)
        {
            // Incoming JS messages must carry this value in wParam for MainWindowProc to handle
            // them.
            this.ModeuleIdentity = DesktopTool.enumModule.ClassPrepare;

            // Replaces, via =, any handler set before, such as MissionModule's. When the owner
            // window is hidden, the last opened book's task is reported complete on a thread-pool
            // thread; nothing happens if no book was opened.
            DigiSDKContext.dlgSetOwnerVisibility = (System.Windows.Visibility state, Window window) =>
            {
                if (state == Visibility.Hidden)
                {
                    Task.Run(() =>
                    {
                        if (teachInfo != null)
                        {
                            string code;
                            ClassApi.CompleteOpenBookTask(teachInfo.StudentTaskId, out code);
                        }
                    });
                }
            };
        }

        /// <summary>
        /// 消息反馈处理回调函数
        /// </summary>
        public override IntPtr MainWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                //处理JS字符串消息
                if (msg == Constant.WM_JSTOCSHARP && (int)wParam == (int)this.ModeuleIdentity)
                {
                    var cmsg = new CustomMsg();
                    var type = cmsg.GetType();
                    var result = (CustomMsg)Marshal.PtrToStructure(lParam, typeof(CustomMsg));
                    var tagContent = JsonConvert.DeserializeObject<TagContent>(result.lpData);
                    if (string.IsNullOrEmpty(tagContent.tag))
                    {
                        return IntPtr.Zero;
                    }
                    tagContent.tag = tagContent.tag.Trim().ToLower();
                    if (tagContent.tag == "getCefData".ToLower())//获取userID
                    {
                        // Without a signed-in user there is nothing to send, so the request is
                        // dropped.
                        if (GlobalData.User == null)
                        {
                            return IntPtr.Zero;
                        }

                        // uuid, token and current role id go unescaped into single quotes; a null
                        // current-role lookup throws and the catch logs it.
                        var str = $@"getCefData('{GlobalData.User.Uuid}','{GlobalData.User.Token}','{GlobalData.User.UserAuths.Find(ua => ua.IsCurrentRole)
                            .RoleId}')";
                        // If Browser is null the URL argument is null, but the script call is
                        // still made.
                        this.browser.ExecuteJavaScript(str, this.browser.Browser?.GetFocusedFrame().Url, 0);
                        logger.Info("执行js方法：" + this.browser.Browser?.GetFocusedFrame().Url + "-方法：getCefData");
                    }
                    //处理打开教材
                    else if (tagContent.tag == "opengepbook" || tagContent.tag == "openbook")
                    {
                        // Example: a first request makes ClickTimes 1 and opens the book. A repeat
                        // 300 ms later makes it 2 and is ignored. Once the first timer ticks at
                        // 500 ms the count is 0 again; each request starts its own one-shot timer.
                        ClickTimes++;
                        DispatcherTimer timer = new DispatcherTimer();
                        timer.Interval = new TimeSpan(0, 0, 0, 0, 500);
                        timer.Tick += delegate (Object s, EventArgs e1)
                        {
                            timer.IsEnabled = false;
                            ClickTimes = 0;
                        };
                        timer.IsEnabled = true;
                        if (ClickTimes <= 1 && !IsOpenBook)
                        {
                            IsOpenBook = true;
                            try
                            {
                                // Content must be TeachInfoModel JSON. A non-numeric Page makes
                                // Convert.ToInt32 throw; finally clears IsOpenBook and the catch
                                // logs the error.
                                this.teachInfo = JsonConvert.DeserializeObject<TeachInfoModel>(tagContent.content);
                                System.Windows.Window ownerWindow;
                                DigiSDKContext.OpenBook(
                               this.teachInfo.BookID, null, out ownerWindow, DigiBook.Entity.OpenWay.Webview, Convert.ToInt32(this.teachInfo.Page));
                                OpenedLantevanReadeIntPtr = 0;

                                // Completion is reported only when a window with the reader title
                                // is found, and the report runs on a background thread so this
                                // handler returns at once.
                                OpenedLantevanReadeIntPtr = FindWindow(null, "人教阅读");

                                if (OpenedLantevanReadeIntPtr != 0)
                                {
                                    Task.Run(() =>
                                    {
                                        string code;
                                        ClassApi.CompleteOpenBookTask(this.teachInfo.StudentTaskId,out code);
                                    });
                                }
                            }
                            finally
                            {
                                IsOpenBook = false;
                            }
                        }
                    }
                    //处理获取 自己教材列表
                    else if (tagContent.tag == "getUserBooks".ToLower())
                    {
                        // The callback recovers the begun Func<int, string> from the AsyncResult,
                        // and EndInvoke yields the book list, which is JS-escaped to sit inside
                        // the quoted setUserBooks argument.
                        DigiSDKContext.GetMyTextBookListAsync(ar =>
                        {
                            //获取当前阅读课本
                            string userBooks = ((Func<int, string>)((AsyncResult)ar).AsyncDelegate).EndInvoke(ar);

                            var str = $@"setUserBooks('{System.Web.HttpUtility.JavaScriptStringEncode(userBooks)}')";
                            if (this.browser.Browser != null)
                            {
                                this.browser.ExecuteJavaScript(str, this.browser.Browser.GetFocusedFrame().Url, 0);
                                logger.Info("执行js方法：" + this.browser.Browser.GetFocusedFrame().Url + "-方法：" + str);
                            }
                        }, 0);
                    }
                    else if (tagContent.tag == "closeWindow".ToLower())
                    {
                        // Closes the CEF window the app view model currently tracks, if there is
                        // one.
                        if (AppViewModel.cefWindowNow != null)
                        {
                            AppViewModel.cefWindowNow.Close();
                        }
                    }
                    else if (tagContent.tag == "InfoModified".ToLower())
                    {
                        if (tagContent.content == "2")
                        {
                            logger.Info("统一授权token失效");
                            //退出
                            AppViewModel.ShowInfomationWindow("用户身份信息已过期", () => {
                                AppViewModel.restart();
                            }, "请重新登录", "pack://application:,,,/Student;component/Resources/Images/MainPage/img_duanwang@2x.png");
                        }
                        else if (tagContent.content == "1"){
                            // Content '1' is forwarded to MessageHub as AterForgetPWD with no
                            // payload; values other than '1' and '2' are ignored.
                            MessageHub.MessageHub.Execute("AterForgetPWD");
                        }
                    }
                    else if (tagContent.tag == "OutofService".ToLower())
                    {
                        CommonHelper.MsgBoxCreate(tagContent.content);
                    }
                    else if (tagContent.tag == "getMethodNameList".ToLower())
                    {
                        var json = JsonConvert.SerializeObject(this.methodNameList);
                        // Method name JSON from the base class, placed unescaped inside single
                        // quotes.
                        var str = $@"SetMethodNameList('{json}')";
                        if (this.browser.Browser != null)
                        {
                            this.browser.ExecuteJavaScript(str, this.browser.Browser.GetFocusedFrame().Url, 0);
                            logger.Info("执行js方法：" + this.browser.Browser.GetFocusedFrame().Url + "-方法：" + str);
                        }
                    }
                }
                else if (msg == Constant.WM_SETFOCUS && this.cefFrame != null)
                {
                    var str = $@"reloadWindow()";
                    this.browser.ExecuteJavaScript(str, this.browser.Browser?.GetFocusedFrame().Url, 0);
                    logger.Info("执行js方法：" + this.browser.Browser?.GetFocusedFrame().Url + "-方法：" + str);
                }
            }
            catch (Exception e)
            {
                // Every exception is logged and swallowed; the handler always returns IntPtr.Zero
                // and leaves handled unset.
                logger.Error(e);
            }
            return IntPtr.Zero;
        }
    }
}
