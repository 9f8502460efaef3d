/*
 * Provides in-process publish/subscribe keyed by topic string, and MessageBusHolder exposes one
 * shared instance. Subscribe appends a callback to the topic's list and returns a handle that
 * removes it when disposed. Publish calls the topic's callbacks in subscription order with the
 * payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bindings;

namespace App.Core
{
    internal static class MessageBusHolder
    {
        public static MessageBus Bus()
        {
            return bus;
        }

        private static readonly MessageBus bus = new MessageBus();
    }

    internal sealed class MessageBus
    {
        public IDisposable Subscribe(string topic, Action p)
        {
            // The callback is wrapped in a new delegate, so the returned handle is the only way to
            // remove it later.
            return this.Subscribe(topic, (e) => p());
        }

        public IDisposable Subscribe(string topic, Action<object> p)
        {
            if (!this.subscribers.ContainsKey(topic))
            {
                this.subscribers.Add(topic, new List<Action<object>>());
            }

            // The same delegate can be added more than once; each dispose removes one occurrence.
            this.subscribers[topic].Add(p);
            return new MessageBus.Unsubscriber(() => this.subscribers[topic].Remove(p));
        }

        public void Publish(string topic, object payload = null)
        {
            if (!this.subscribers.ContainsKey(topic))
            {
                return;
            }

            // The list is copied first, so callbacks can subscribe or unsubscribe during a publish
            // without disturbing the loop.
            Action<object>[] actions = this.subscribers[topic].ToArray();
            if (!actions.Any())
            {
                return;
            }

            foreach (Action<object> action in actions)
            {
                // Null callbacks are skipped. An exception from a callback stops the remaining
                // ones.
                action?.Invoke(payload);
            }
        }

        private readonly Dictionary<string, List<Action<object>>> subscribers = new Dictionary<string, List<Action<object>>>();

        private sealed class Unsubscriber : IDisposable
        {
            private readonly Action action;

            public Unsubscriber(Action action)
            {
                this.action = action ?? throw new ArgumentNullException(Messages2.han());
            }

            public void Dispose()
            {
                this.action.Invoke();
            }
        }
    }
}
