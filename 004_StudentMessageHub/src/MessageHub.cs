using System;
using System.Collections.Generic;

namespace Student.MessageHub
{
    public class Constant
    {
        public Constant()
        {

        }

        /// <summary>
        /// writen with js receive
        /// </summary>
        public static readonly int WM_JSTOCSHARP = 0x4A;
        public static readonly int WM_SETFOCUS = 0x0007;
        public static readonly int WM_SYSCOMMAND = 0x0112;
        public static readonly int WM_ACTIVATEAPP = 0x001C;
    }

    public class TagContent
    {
        public string tag;
        public string content;
        public TagContent()
        {

        }
    }

    public class MessageHub
    {

        /// <summary>
        /// Shared by all callers; every read and write locks on this dictionary itself.
        /// </summary>
        static Dictionary<string,List<Operation>> MessagePool = new Dictionary<string,List<Operation>>();

        // 用public 显式声明 引用 
        public static GetTextBookInfo GetTextBookInfoDlg = null;
        /// <summary>
        /// 注册函数
        /// </summary>
        /// <param name="tag">事件名</param>
        /// <param name="dele">回调函数</param>
        public static void Register(string tag, Operation dele)
        {
            // 同步锁， 防止异步调用
            lock (MessagePool)
            {

                // 包含tag
                if (MessagePool.ContainsKey(tag))
                {
                    // Delegate equality compares target and method, so the same method on the same
                    // instance is added only once per tag.
                    foreach (var item in MessagePool[tag])
                    {
                        if (item == dele)
                        {
                            return;
                        }
                    }
                    // 注册不同消息
                    MessagePool[tag].Add(dele);
                }
                else
                {
                    // add new tag
                    MessagePool[tag] = new List<Operation>() { dele };
                }
            }
        }

        /// <summary>
        /// 解除注册
        /// </summary>
        /// <param name="tag">事件名称</param>
        /// <param name="dele">回调函数</param>
        public static void UnRegister(string tag, Operation dele = null)
        {
            lock (MessagePool)
            {
                if (MessagePool.ContainsKey(tag))
                {
                    if (dele != null)
                    {
                        // Removing a handler that was never registered does nothing, and an
                        // emptied list stays under its tag.
                        MessagePool[tag].Remove(dele);
                    }
                    else
                    {
                        // With no handler given, the whole tag is dropped and every handler under
                        // it goes with it.
                        MessagePool.Remove(tag);
                    }

                }
            }

        }

        /// <summary>
        /// 执行函数
        /// </summary>
        /// <param name="tag">要执行的消息名称</param>
        public static void Execute(string tag, params object[] args)
        {
            lock (MessagePool)
            {
                if (MessagePool.ContainsKey(tag) && MessagePool[tag]!=null)
                {
                    // Handlers run while the lock is held, over a copy of the list, so a handler
                    // that calls Register or UnRegister for this same tag does not change the
                    // loop in progress.
                    foreach (var item in new List<Operation>(MessagePool[tag]))
                    {
                        if (item != null)
                        {
                            // Each handler's bool result is discarded, and an exception from one
                            // handler stops the ones after it.
                            item(args);
                        }
                    }
                }
            }
        }
    }


    public struct CustomMsg
    {
        // data
        public IntPtr dwData;
        public int cbData;
        /// <summary>
        /// The text is marshalled as an ANSI string, so cbData has to count bytes in that encoding,
        /// not characters.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]
        public string lpData;
    }

    public delegate string GetTextBookInfo(int type = 0);

    /// <summary>
    /// 只接收返回值为bool的方法
    /// </summary>
    public delegate bool Operation(params Object[] args);

}
