/*
 * Drives the first-login profile page by decoding the JSON its JavaScript posts and relaying
 * results to the rest of the client through MessageHub under the key CompleteUserInfoNewS. It does
 * not compare wParam with a module identity, so every WM_JSTOCSHARP message reaching this
 * procedure is handled.
 */
using DigiBook.SDK.Context;
using Newtonsoft.Json;
using NLog;
using Student.Entity;
using Student.MessageHub;
using Student.Util;
using System;
using System.Runtime.InteropServices;

namespace Student
{
    /// <summary>
    /// 首次登陆创建用户信息
    /// </summary>
    public class NewStudentModule : CefModuleBase
    {
        /// <summary>
        /// Logs under the ShowWindowModule type's name.
        /// </summary>
        private static NLog.Logger logger = LogManager.GetLogger(typeof(ShowWindowModule).FullName);

        /// <summary>
        /// NewStudentModule
        /// </summary>
        public NewStudentModule(string startUpSite)
            : base(startUpSite)
        {

        }

        /// <summary>
        /// 消息反馈处理回调函数
        /// </summary>
        public override IntPtr MainWindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            try
            {
                //处理JS字符串消息
                if (msg == Constant.WM_JSTOCSHARP)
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
                        // The script string is empty, so this reply sends the page no user data.
                        var str = $@"";
                        this.browser.ExecuteJavaScript(str, this.browser.Browser.GetFocusedFrame().Url, 0);
                        logger.Info("执行js方法：" + this.browser.Browser.GetFocusedFrame().Url + "-方法：" + str);
                    }

                    // Starts a new if chain separate from the getCefData test; since a tag has one
                    // value, at most one branch of the two chains runs.
                    if (tagContent.tag.ToLower() == "infomodified")
                    {
                        // Forwards the page's content unchanged to whatever subscribed to
                        // CompleteUserInfoNewS.
                        MessageHub.MessageHub.Execute("CompleteUserInfoNewS",tagContent.content);
                        logger.Info("CompleteUserInfo:" + tagContent.content);
                    }
                    else if (tagContent.tag == "goBack".ToLower())
                    {
                        // Going back is reported on the same key with content '0'.
                        MessageHub.MessageHub.Execute("CompleteUserInfoNewS", "0");
                    }
                    else if (tagContent.tag == "OutofService".ToLower())
                    {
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
                    var str = $@"reloadWindow()";
                    // No null-conditional here: if Browser is null the call throws and the catch
                    // below logs it.
                    this.browser.ExecuteJavaScript(str, this.browser.Browser.GetFocusedFrame().Url, 0);
                    logger.Info("执行js方法：" + this.browser.Browser.GetFocusedFrame().Url + "-方法：" + str);
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and swallowed; IntPtr.Zero is returned on every path.
                logger.Error(e);
            }
            return IntPtr.Zero;
        }
    }
}
