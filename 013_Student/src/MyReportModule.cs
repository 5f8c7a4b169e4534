/*
 * Handles the JSON messages that the report page's JavaScript posts to this module's window
 * procedure, and replies by running script in the focused frame or by updating client state. Tags
 * cover sending the user's identity, reacting to account changes, showing an out-of-service box
 * and returning the callable method names. An account-change message with content '0' reloads the
 * avatar through AuthApi, notifies the main view model, and a second later invokes
 * focusingCallBack, which points at the empty FocusingFinish.
 */
using DigiBook.SDK.Context;
using GalaSoft.MvvmLight;
using CommonServiceLocator;
using Newtonsoft.Json;
using NLog;
using Student.Entity;
using Student.MessageHub;
using Student.Util;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Student
{
    public class MyReportModule : CefModuleBase
    {
        private static NLog.Logger logger = LogManager.GetLogger(typeof(PersonalCenterModule).FullName);

        private Action personalCenterCallback;

        private FocusingCallBack focusingCallBack;

        /// <summary>
        /// MyReportModule
        /// </summary>
        public MyReportModule(string startUpSite, Action personalCenterCallback)
            : base(startUpSite)
        {
            this.focusingCallBack = FocusingFinish;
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
                        // Sends only uuid, token and current role id, unescaped inside single
                        // quotes, with no org id or name.
                        var str = $@"getCefData('{GlobalData.User.Uuid}','{GlobalData.User.Token}','{GlobalData.User.UserAuths.Find(ua => ua.IsCurrentRole).RoleId}')";
                        if (this.browser.Browser != null)
                        {
                            this.browser.ExecuteJavaScript(str, this.browser.Browser.GetFocusedFrame().Url, 0);
                            logger.Info("执行js方法：" + this.browser.Browser.GetFocusedFrame().Url + "-方法：getCefData");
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
                        // Content '0' means profile data changed. On a successful QueryUserInfo,
                        // the new avatar URL is copied into GlobalData.User and HeaderImg is
                        // raised on the MainViewModel from the service locator, so bound header
                        // images refresh. On failure nothing changes and error is not read.
                        if (tagContent.content == "0")
                        {
                            string error = "";
                            StudentAccount student = new StudentAccount();
                            AuthApi aa = new AuthApi();
                            if (aa.QueryUserInfo(GlobalData.User.Uuid, out student, out error))
                            {
                                GlobalData.User.AvatarUrl = student.AvatarUrl;
                                ServiceLocator.Current.GetInstance<MainViewModel>().RaisePropertyChanged("HeaderImg");
                                // Runs on a thread-pool thread after a 1000 ms delay, after this
                                // handler has already returned.
                                Task.Run(async () => {
                                    await Task.Delay(1000);

                                    this.focusingCallBack();
                                });
                            }
                        }
                    }
                    else if (tagContent.tag == "OutofService".ToLower())
                    {
                        // Shows the page-supplied content in a client message box.
                        CommonHelper.MsgBoxCreate(tagContent.content);
                    }     
                    else if (tagContent.tag == "getMethodNameList".ToLower())
                    {
                        var json = JsonConvert.SerializeObject(this.methodNameList);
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
                    // Any focus message, once the CEF frame exists, makes the page run
                    // reloadWindow.
                    var str = $@"reloadWindow()";
                    this.browser.ExecuteJavaScript(str, this.browser?.Browser?.GetFocusedFrame().Url, 0);
                    logger.Info("执行js方法：" + this.browser?.Browser?.GetFocusedFrame().Url + "-方法：" + str);
                }
            }
            catch (Exception e)
            {
                // All failures are logged and swallowed; the return value is always IntPtr.Zero.
                logger.Error(e);
            }
            return IntPtr.Zero;
        }

        public delegate void FocusingCallBack(params object[] paramObjs);

        /// <summary>
        /// Has no body, so the delayed call from the '0' branch does nothing.
        /// </summary>
        public void FocusingFinish(params object[] paramObjs)
        {
        }
    }
}
