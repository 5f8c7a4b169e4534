/*
 * Sends a tag and content pair to another window, found by its title. Notify serializes the pair
 * as JSON, wraps the string in a CustomMsg and sends it through the Win32 SendMessage call with
 * the Constant.WM_JSTOCSHARP message ID.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DigiBook.Message
{
    class Sender
    {
        public static Logger logger = LogManager.GetLogger("Sender");

        /// <summary>
        ///  sendmessage到wpf进程
        /// </summary>
        /// <param name="hWnd"> 窗口句柄 </param>
        /// <param name="Msg">窗口类型 </param>
        /// <param name="wParam"> 主参数 </param>
        /// <param name="lParam"> 其他自定义数据 </param>
        /// <returns></returns>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(
            int hWnd, // 信息发往的窗口的句柄 return-0 redderict-1
            int Msg, // 消息ID
            int wParam, // 参数1
            ref CustomMsg lParam // 参数2 结构体消息
            );

        /// <summary>
        ///  获得窗口句柄
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        public static void Notify(string winName, string tag, string content)
        {
            int WINDOW_HANDLER = FindWindow(null, winName);//MainWindow为WPF主窗口的名称即任务管理器显示的名称 
            // When no window has that title, the handle is 0 and Notify returns without sending or
            // logging anything.
            if (WINDOW_HANDLER == 0)
            {
                return;
            }
            else
            {
                try
                {
                    TagContent tagContent = new TagContent();//消息的格式{tag,content}

                    tagContent.tag = tag;
                    tagContent.content = content;

                    string json = JsonConvert.SerializeObject(tagContent);

                    // cbData counts bytes in the system default encoding, not characters, so
                    // non-ASCII text can take more bytes than characters; a 10-byte payload gives
                    // cbData 11.
                    byte[] dataAry = Encoding.Default.GetBytes(json);//假设当前编码格式是gb2312
                    int len = dataAry.Length;

                    CustomMsg WM_SENDDELIVERSTRU;

                    WM_SENDDELIVERSTRU.dwData = (IntPtr)(Convert.ToInt16("1"));

                    WM_SENDDELIVERSTRU.cbData = len + 1;

                    WM_SENDDELIVERSTRU.lpData = json;

                    // SendMessage does not return until the target window has handled the message,
                    // and its return value is ignored here.
                    SendMessage(WINDOW_HANDLER//要发送消息的窗口句柄
                    , Constant.WM_JSTOCSHARP, 0, ref WM_SENDDELIVERSTRU);
                }
                catch (Exception e)
                {
                    logger.Error(e);
                }
            }
        }
    }
}
