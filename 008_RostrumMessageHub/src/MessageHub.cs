/*
 * A process-wide publish/subscribe registry keyed by string tag. Register adds a handler under a
 * tag, UnRegister drops one handler or the whole tag, and Execute calls every handler of a tag
 * with the given arguments. All three lock the same static dictionary, so calls from several
 * threads are serialized and handlers run while that lock is held.
 */
using System.Collections.Generic;

namespace Rostrum.MessageHub
{
    public class MessageHub
    {
        private static Dictionary<string,List<Operation>> MessagePool = new Dictionary<string,List<Operation>>();

       public static void  Register(string tag ,Operation dele )
        {

            lock (MessagePool)
            {
                if (MessagePool.ContainsKey(tag))
                {
                    foreach (var item in MessagePool[tag])
                    {
                        // Delegate equality compares target and method, so registering the same
                        // method on the same object twice is ignored.
                        if (item == dele)
                        {
                            return;
                        }
                    }
                    MessagePool[tag].Add(dele);
                }
                else
                {
                    MessagePool[tag] = new List<Operation>() { dele };
                }
            }
        }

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
                        // With no handler given, the whole tag is dropped; removing a single
                        // handler leaves an empty list in place.
                        MessagePool.Remove(tag);
                    }
                }

            }
        }


        /// <summary>
        /// Handlers run inside the lock over a copy of the tag's list, so a handler may register
        /// or unregister on this tag without disturbing the enumeration.
        /// </summary>
        public static void Execute(string tag, params object[] args)
        {
            lock (MessagePool)
            {
                if (MessagePool.ContainsKey(tag) && MessagePool[tag] != null)
                {
                    foreach (var item in new List<Operation>(MessagePool[tag]))
                    {
                        // Each handler's bool result is discarded.
                        item?.Invoke(args);
                    }
                }
            }

        }
    }
}
