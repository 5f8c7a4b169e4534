/*
 * A publish/subscribe contract: a message is identified by its name, the sender type and,
 * optionally, an argument type, and Unsubscribe takes the subscriber, the message name and the
 * type parameters used to subscribe.
 */
using System;
using System.Collections.Concurrent;

namespace System
{
    public interface IMessagingCenter
    {
        void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class;
        void Send<TSender>(TSender sender, string message) where TSender : class;
        /// <summary>
        /// source is an optional sender instance, null by default.
        /// </summary>
        void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class;
        void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null) where TSender : class;
        void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class;
        void Unsubscribe<TSender>(object subscriber, string message) where TSender : class;
    }
}
