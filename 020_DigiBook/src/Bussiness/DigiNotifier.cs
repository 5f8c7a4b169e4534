/*
 * A tag-keyed publish/subscribe hub shared across the process. Handlers are stored per string tag
 * (see DigiNotifyTags). Notify wraps the tag and data in one DigiNotifyArgs and calls that tag's
 * handlers in registration order. The same lock guards the dictionary in Register, UnRegister and
 * Notify, so these calls are serialised across threads.
 */
using System.Collections.Generic;

namespace DigiBook.Bussiness
{
    public delegate void DigiNotifyDelegate(DigiNotifyArgs args);

    public class DigiNotifier
    {
        static Dictionary<string, List<DigiNotifyDelegate>> notifyDeleDic = new Dictionary<string, List<DigiNotifyDelegate>>();
        public static void Register(string tag, DigiNotifyDelegate dele)
        {
            lock(notifyDeleDic)
            {
                // A delegate already registered on the tag is ignored. Delegate == compares target
                // and method, so the same method on the same instance is never added twice.
                if (notifyDeleDic.ContainsKey(tag))
                {
                    foreach(var d in notifyDeleDic[tag])
                    {
                        if (d == dele) return;
                    }
                    notifyDeleDic[tag].Add(dele);
                }
                else
                {
                    notifyDeleDic[tag] = new List<DigiNotifyDelegate> { dele};
                }
            }
        }

        public static void UnRegister(string tag,DigiNotifyDelegate dele)
        {
            lock (notifyDeleDic)
            {
                if (notifyDeleDic.ContainsKey(tag))
                {
                    // An unknown tag or a handler that is not registered is a no-op; a list
                    // emptied this way stays in the dictionary.
                    notifyDeleDic[tag].Remove(dele);
                }
            }
        }

        /// <summary>
        /// Handlers run synchronously on the caller's thread while the lock is held, over a copy of
        /// the tag's list, so a handler may register or unregister on that tag.
        /// </summary>
        public static void Notify(string tag ,object data)
        {
            DigiNotifyArgs args = new DigiNotifyArgs();
            args.Data =data;
            args.Tag =tag;

            lock (notifyDeleDic)
            {
                if (notifyDeleDic.ContainsKey(tag) && notifyDeleDic[tag] != null)
                {
                    foreach (var d in notifyDeleDic[tag].ToArray())
                    {
                        // Null entries are skipped; the other handlers all receive the same args
                        // object.
                        if (d == null) continue;
                        d(args);
                    }
                }
            }
        }
    }


    public class DigiNotifyArgs
    {
        public string Tag { get; set; }

        public object Data { get; set; }
    }
}
