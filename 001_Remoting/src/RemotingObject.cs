/*
 * Remote callers raise an event that passes a string to subscribed handlers; with no lease, the
 * object never expires.
 */
using System;

namespace Remoting
{
    public class RemotingObject : MarshalByRefObject
    {
        public delegate void ServiceDelegate(string msg);
        public event ServiceDelegate serviceEvent;

        public void TriggerEvent(String msg)
        {
            // With no subscribers the event is null, so the call is skipped.
            if (serviceEvent != null)
                serviceEvent(msg);
        }

        /* Override método virtual para não falhar passados que 5 minutos
         * */
        public override Object InitializeLifetimeService()
        {
            return null;
        }
    }
}
