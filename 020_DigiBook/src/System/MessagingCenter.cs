using System.Collections.Generic;
using System.Linq;

namespace System
{
    /// <summary>
    /// Message bus of the SDK and its shelf: subscribers are held weakly, and a message reaches the callbacks
    /// registered under the same name, sender type and argument type.
    /// </summary>
    public class MessagingCenter : IMessagingCenter
    {
        /// <summary>
        /// The static Send, Subscribe and Unsubscribe helpers all go through this one instance.
        /// </summary>
        public static IMessagingCenter Instance { get; } = new MessagingCenter();

        private class Subscription
        {
            /// <summary>
            /// Held weakly so the bus alone does not keep a subscriber alive. Callback is held
            /// strongly, though, so if it targets the subscriber, the subscriber stays reachable.
            /// </summary>
            public WeakReference Subscriber;
            public Func<object, object, bool> Filter;
            public Action<object, object> Callback;
        }

        /// <summary>
        /// The key uses the declared generic types exactly. A message sent as Send&lt;Derived&gt;
        /// does not reach Subscribe&lt;Base&gt;. The overloads without args use a null argType, so
        /// they form a separate key from those with args.
        /// </summary>
        private readonly Dictionary<Tuple<string, Type, Type>, List<Subscription>> subscriptions =
            new Dictionary<Tuple<string, Type, Type>, List<Subscription>>();

        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class
            => Instance.Send(sender, message, args);

        public static void Send<TSender>(TSender sender, string message) where TSender : class
            => Instance.Send(sender, message);

        public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class
            => Instance.Subscribe(subscriber, message, callback, source);

        public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null) where TSender : class
            => Instance.Subscribe(subscriber, message, callback, source);

        public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class
            => Instance.Unsubscribe<TSender, TArgs>(subscriber, message);

        public static void Unsubscribe<TSender>(object subscriber, string message) where TSender : class
            => Instance.Unsubscribe<TSender>(subscriber, message);

        void IMessagingCenter.Send<TSender, TArgs>(TSender sender, string message, TArgs args)
            => InnerSend(message, typeof(TSender), typeof(TArgs), sender, args);

        void IMessagingCenter.Send<TSender>(TSender sender, string message)
            => InnerSend(message, typeof(TSender), null, sender, null);

        void IMessagingCenter.Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source)
            => InnerSubscribe(subscriber, message, typeof(TSender), typeof(TArgs), (s, a) => callback((TSender)s, (TArgs)a), source);

        void IMessagingCenter.Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source)
            => InnerSubscribe(subscriber, message, typeof(TSender), null, (s, a) => callback((TSender)s), source);

        void IMessagingCenter.Unsubscribe<TSender, TArgs>(object subscriber, string message)
            => InnerUnsubscribe(message, typeof(TSender), typeof(TArgs), subscriber);

        void IMessagingCenter.Unsubscribe<TSender>(object subscriber, string message)
            => InnerUnsubscribe(message, typeof(TSender), null, subscriber);

        private void InnerSend(string message, Type senderType, Type argType, object sender, object args)
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            List<Subscription> targets;
            lock (subscriptions)
            {
                if (!subscriptions.TryGetValue(Tuple.Create(message, senderType, argType), out var list))
                    return;
                // Collected subscribers are pruned each time this key is sent.
                list.RemoveAll(s => !s.Subscriber.IsAlive);
                // The copy lets callbacks subscribe or unsubscribe without changing the list being
                // walked. The callbacks run outside the lock.
                targets = list.ToList();
            }
            foreach (var s in targets)
            {
                // Checked again because the subscriber may be collected after the copy. A
                // subscriber removed during this send still gets the message if it was in the
                // copy.
                if (s.Subscriber.IsAlive && s.Filter(sender, args))
                    s.Callback(sender, args);
            }
        }

        private void InnerSubscribe(object subscriber, string message, Type senderType, Type argType, Action<object, object> callback, object source)
        {
            if (subscriber == null)
                throw new ArgumentNullException(nameof(subscriber));
            if (callback == null)
                throw new ArgumentNullException(nameof(callback));
            var key = Tuple.Create(message, senderType, argType);
            lock (subscriptions)
            {
                if (!subscriptions.TryGetValue(key, out var list))
                    subscriptions[key] = list = new List<Subscription>();
                // Subscribing twice adds two entries, and the callback then runs twice per
                // message.
                list.Add(new Subscription
                {
                    Subscriber = new WeakReference(subscriber),
                    Filter = (s, a) => source == null || ReferenceEquals(s, source),
                    Callback = callback
                });
            }
        }

        private void InnerUnsubscribe(string message, Type senderType, Type argType, object subscriber)
        {
            lock (subscriptions)
            {
                var key = Tuple.Create(message, senderType, argType);
                if (subscriptions.TryGetValue(key, out var list))
                {
                    // Removes every entry of this subscriber under this key, plus dead ones, and
                    // drops the key once it is empty. An unknown key does nothing.
                    list.RemoveAll(s => !s.Subscriber.IsAlive || ReferenceEquals(s.Subscriber.Target, subscriber));
                    if (list.Count == 0)
                        subscriptions.Remove(key);
                }
            }
        }
    }
}
