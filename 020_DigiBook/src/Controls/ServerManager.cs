/*
 * Maps a key to a factory: func translates the key (BuryPointHelper passes one reading
 * Access.json), and "meta" yields a new MetaFactory, "submitlogs" the shared FeedbackSubFactory,
 * anything else null.
 */
using System;
using NLog;

namespace DigiBook.Controls
{
    public class ServerManager
    {
        private Logger logger = LogManager.GetLogger("ServerManager");
        public static IBPFactory serverManagerFactory(string option, Func<string,string> func)
        {
            var temstr = func.Invoke(option);
            switch (temstr)
            {
                // 其他自定义事件，在这里进行扩展
                case "meta":
                    return new MetaFactory();
                case "submitlogs":
                    return FeedbackSubFactory.Instance;
                default:
                    return null;
            }
        }
    }
}
