/*
 * Hosts a web module in an embedded CEF browser and answers requests that the page sends to the
 * host window as a custom message. MainWindowProc reads a JSON tag from the marshalled struct.
 * Depending on the tag, it calls the page's JavaScript with user data or a method list, reacts to
 * profile changes, or shows a message box. A profile update that succeeds refreshes the avatar.
 * After a one-second delay on a worker thread, it then runs the stored callback, which switches
 * the UI back to the main menu on the dispatcher thread.
 */
using Student.Entity;
using NLog;
using Student.MessageHub;
using Student.Util;
using System;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using CommonServiceLocator;
using System.Windows;
using Newtonsoft.Json;

namespace Student
{
    public class HomeworkModule : CefModuleBase
    {
        private static Logger logger = LogManager.GetLogger(typeof(PersonalCenterModule).FullName);

        public delegate void FocusingCallBack(params object[] paramObjs);

        /// <summary>
        /// Set to FocusingFinish in the constructor and invoked from a thread-pool task, so the
        /// target must marshal to the UI thread itself.
        /// </summary>
        private FocusingCallBack focusingCallBack;

        System.Action personalCenterCallback;

        public HomeworkModule(string startUpSite, Action personalCenterCallback) : base(startUpSite)
        {
            focusingCallBack = FocusingFinish;
        }

        /// <summary>
        /// Returns IntPtr.Zero in every path and never sets handled; any exception inside is logged
        /// and swallowed.
        /// </summary>
        public override IntPtr MainWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                // Only messages routed to this module are handled here; wParam carries the target
                // module id and is compared with ModeuleIdentity.
                if (msg == Constant.WM_JSTOCSHARP && (int)wParam == (int)this.ModeuleIdentity)
                {
                    object msgBody =new Student.MessageHub.CustomMsg();
                    // lParam points to a CustomMsg struct whose lpData holds the JSON text sent by
                    // the page.
                    var cus = (Student.MessageHub.CustomMsg)Marshal.PtrToStructure(lParam, msgBody.GetType());
                    TagContent tag = JsonConvert.DeserializeObject<TagContent>(cus.lpData);
                    if (string.IsNullOrEmpty(tag.tag))
                    {
                        return IntPtr.Zero;
                    }
                    tag.tag = tag.tag.Trim().ToLower();
                    if (tag.tag == "getCefData".ToLower())
                    {
                        // Each value becomes a single-quoted JS string literal via ToJsString; if
                        // no auth entry has IsCurrentRole, Find returns null and the resulting
                        // exception is logged by the catch below.
                        var getCefData = string.Format("getCefData({0},{1},{2},{3},{4})", ToJsString(GlobalData.User.Uuid), ToJsString(GlobalData.User.Token), ToJsString(GlobalData.User.UserAuths.Find(ua => ua.IsCurrentRole).RoleId), ToJsString(GlobalData.User.UserAuths.Find(ua => ua.IsCurrentRole).OrgId), ToJsString(GlobalData.User.RealName));
                        // Skipped while the browser is not yet created, so such a request gets no
                        // reply.
                        if (this.browser.Browser != null)
                        {
                            browser.ExecuteJavaScript(getCefData, browser.Browser.GetFocusedFrame().Url, 0);
                            logger.Info(string.Format("执行js方法：" + browser.Browser.GetFocusedFrame().Url + "-方法：" + getCefData));
                        }
                    }
                    else if (tag.tag == "InfoModified".ToLower())
                    {
                        // Content '2' reports an expired unified-authorization token and offers a
                        // restart; '0' reports edited user info; other values are ignored.
                        if (tag.content == "2")
                        {
                            logger.Info($"统一授权token失效");
                            AppViewModel.ShowInfomationWindow("用户身份信息已过期", AppViewModel.restart, "请重新登录", "pack://application:,,,/Student;component/Resources/Images/MainPage/img_duanwang@2x.png");
                        }
                        else if (tag.content == "0")
                        {
                            string code = "";
                            // On success the cached avatar is replaced and a HeaderImg change is
                            // raised so bound headers reload the image; on failure nothing
                            // changes.
                            if(new AuthApi().QueryUserInfo(GlobalData.User.Uuid,out StudentAccount account,out code))
                            {
                                //更改模块中header
                                GlobalData.User.AvatarUrl = account.AvatarUrl;
                                ServiceLocator.Current.GetInstance<MainViewModel>().RaisePropertyChanged("HeaderImg");

                                //返回首页
                                Task.Run(async () =>
                                {
                                    // The wait runs on a thread-pool task, so the message hook
                                    // returns before the menu switch happens.
                                    await Task.Delay(1000);
                                    focusingCallBack.Invoke();
                                });
                            }                          
                        }
                    }
                    else if (tag.tag == "OutofService".ToLower())
                    {
                        CommonHelper.MsgBoxCreate(tag.content);
                    }
                    else if (tag.tag == "getMethodNameList".ToLower())
                    {
                        //调用js方法：setMethodNameList
                        string methodList = JsonConvert.SerializeObject(methodNameList);
                        // The serialized list is passed inside single quotes, so the page receives
                        // it as a string to parse.
                        var setMethodNameList = string.Format("SetMethodNameList('{0}')", methodList);
                        if (this.browser.Browser != null)
                        {
                            browser.ExecuteJavaScript(setMethodNameList, browser.Browser.GetFocusedFrame().Url, 0);
                            logger.Info(string.Format("执行js方法：" + browser.Browser.GetFocusedFrame().Url + "-方法：" + setMethodNameList));
                        }
                    }
                }
                else if (msg == Constant.WM_SETFOCUS)
                {
                    if (this.cefFrame != null)
                    {
                        string js = "reloadWindow()";
                        browser.ExecuteJavaScript(js, browser.Browser.GetFocusedFrame().Url, 0);
                        logger.Info(string.Format("执行js方法：" + browser.Browser.GetFocusedFrame().Url + "-方法：" + js));
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// 返回首页
        /// </summary>
        public void FocusingFinish(params object[] paramObjs)
        {
            // Invoked from a worker thread, so the menu state changes run synchronously on the WPF
            // dispatcher.
            Application.Current.Dispatcher.Invoke(() =>
            {
                AppViewModel.Main.CurrentMyCenterPage = MyCenterPage.None;
                AppViewModel.Main.SwitchMenu("Main");
            });
        }

        /// <summary>
        /// Same one-second delay and callback as the task started for an 'InfoModified' tag with
        /// content '0'.
        /// </summary>
        private async Task DelayFocusingFinish()
        {
            await Task.Delay(1000);
            focusingCallBack.Invoke();
        }

        private static string ToJsString(object value)
        {
            // Convert.ToString turns null into an empty string; JsonConvert.ToString then quotes
            // with single quotes and escapes, e.g. O'Neil becomes 'O\'Neil'.
            return JsonConvert.ToString(Convert.ToString(value), '\'');
        }
    }
}
