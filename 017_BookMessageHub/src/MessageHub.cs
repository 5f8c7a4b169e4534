/*
 * Keeps a process-wide publish/subscribe registry in one static dictionary keyed by string tag.
 * Register adds a handler to a tag once, UnRegister removes one handler or the whole tag, and
 * Execute calls each handler of a tag with the given arguments. All three lock the same
 * dictionary, so calls from different threads run one at a time.
 */
using System.Collections.Generic;
namespace MyMessageHub
{
    /// <summary>
    /// 委托
    /// </summary>
    public delegate bool Operation(params object[] args);

    public class MessageHub
    {
        /// <summary>
        /// 消息池
        /// </summary>
        private static Dictionary<string, List<Operation>> MessagePool = new Dictionary<string, List<Operation>>();
        /// <summary>
        /// 订阅消息
        /// </summary>
        /// <param name="tag">标记【Java中叫做key】</param>
        /// <param name="dele">委托（自定义用途方法）</param>
        public static void Register(string tag, Operation dele)
        {
            lock (MessagePool)
            {
                if (MessagePool.ContainsKey(tag))
                {
                    foreach (Operation o in MessagePool[tag])
                    {
                        // Delegate equality compares target and method, so the same method on the
                        // same instance is not added twice.
                        if (o == dele)
                        {
                            return;
                        }
                    }
                    MessagePool[tag].Add(dele);
                    return;
                }
                else
                {
                    MessagePool[tag] = new List<Operation> { dele };
                }
            }
        }

        /// <summary>
        /// 移除消息
        /// </summary>
        public static void UnRegister(string tag, Operation dele = null)
        {
            lock (MessagePool)
            {
                if (MessagePool.ContainsKey(tag))
                {
                    if (dele != null)
                    {

                        MessagePool[tag].Remove(dele);
                    }
                    else
                    {
                        MessagePool.Remove(tag);
                    }
                }
            }
        }

        /// <summary>
        /// 发送消息
        /// 通过标记找到指定委托
        /// </summary>
        public static void Execute(string tag, params object[] args)
        {
            lock (MessagePool)
            {
                if (MessagePool.ContainsKey(tag) && MessagePool[tag] != null)
                {
                    // ToArray copies the list, so a handler that registers or unregisters during
                    // the call does not break the loop; the lock is reentrant on the same thread.
                    foreach (Operation func in MessagePool[tag].ToArray())
                    {
                        // Each handler's bool result is ignored.
                        func?.Invoke(args);
                    }
                }
            }
        }

    }
}
