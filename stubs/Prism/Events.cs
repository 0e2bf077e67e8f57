// Stand-in for Prism 2's event aggregator (Microsoft.Practices.Composite.Events and
// .Presentation.Events): only the members the pages call.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Composite.Events
{
    /// <summary>
    /// Base of every event kept by the aggregator.
    /// </summary>
    public abstract class EventBase
    {
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>
    /// Keeps one instance per event type, created on first request.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            EventBase existing;
            if (!_events.TryGetValue(typeof(TEventType), out existing))
            {
                existing = new TEventType();
                _events[typeof(TEventType)] = existing;
            }
            return (TEventType)existing;
        }
    }
}

namespace Microsoft.Practices.Composite.Presentation.Events
{
    using Microsoft.Practices.Composite.Events;

    /// <summary>
    /// An event whose subscribers are called in subscription order on Publish.
    /// </summary>
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> _subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            _subscribers.Add(action);
        }

        public void Unsubscribe(Action<TPayload> subscriber)
        {
            _subscribers.Remove(subscriber);
        }

        public void Publish(TPayload payload)
        {
            foreach (Action<TPayload> subscriber in _subscribers.ToArray())
            {
                subscriber(payload);
            }
        }
    }
}
