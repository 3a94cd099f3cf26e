// Stand-in for Prism's Prism.Events (not served by the package registry): only the members that
// DataTypes uses, Subscribe and Publish, handing each published payload to every subscriber.
using System;
using System.Collections.Generic;

namespace Prism.Events
{
    public class PubSubEvent<TPayload>
    {
        private readonly List<Action<TPayload>> subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            this.subscribers.Add(action);
        }

        public void Publish(TPayload payload)
        {
            foreach (Action<TPayload> action in this.subscribers.ToArray())
            {
                action(payload);
            }
        }
    }

    public class PubSubEvent
    {
        private readonly List<Action> subscribers = new List<Action>();

        public void Subscribe(Action action)
        {
            this.subscribers.Add(action);
        }

        public void Publish()
        {
            foreach (Action action in this.subscribers.ToArray())
            {
                action();
            }
        }
    }
}
