/*
 * Sends a message object to the handler configured for a key: the key's Fun string from
 * Access.json picks a factory in ServerManager, whose savechanges result is returned.
 */
using System.Windows;
using NLog;
using System;
namespace DigiBook.Controls
{


    public class BuryPointHelper : IMessage
    {
        private Logger logger = LogManager.GetLogger("BuryPointHelper");
        public bool sendmBuryingMessage(string name, object obj)
        {
            IBPFactory ibpFactory = null;
            try
            {
                ibpFactory = ServerManager.serverManagerFactory(name,
                    str =>
                    {
                        var list = AccessJSONHelper.AccessEntity;
                        if (string.IsNullOrEmpty(str)) return null;
                        var fun = list.Find(x => x.Key == name)?.Fun;
                        return fun;
                    });
                // False when the key has no entry or its Fun is unrecognized, since the factory is
                // then null.
                return ibpFactory != null && ibpFactory.savechanges(obj);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return false;
            }
            finally
            {
                ibpFactory = null;
            }
        }
    }


}
