// Stands in for uFrame.Kernel's event aggregator: Publish(object) reaches every GetEvent<T>() stream the event is a T of.
using System;
using System.Collections.Generic;

namespace uFrame.Kernel
{
    public interface IEventAggregator
    {
        IObservable<TEvent> GetEvent<TEvent>();
        void Publish(object evt);
    }

    public class EventAggregator : IEventAggregator
    {
        readonly Dictionary<Type, object> streams = new Dictionary<Type, object>();
        readonly List<KeyValuePair<Type, Action<object>>> dispatchers = new List<KeyValuePair<Type, Action<object>>>();

        public IObservable<TEvent> GetEvent<TEvent>()
        {
            object stream;
            if (!streams.TryGetValue(typeof(TEvent), out stream))
            {
                var list = new ObserverList<TEvent>();
                stream = list;
                streams[typeof(TEvent)] = list;
                dispatchers.Add(new KeyValuePair<Type, Action<object>>(typeof(TEvent), e => list.OnNext((TEvent)e)));
            }
            var observers = (ObserverList<TEvent>)stream;
            return new AnonymousObservable<TEvent>(observers.Add);
        }

        public void Publish(object evt)
        {
            if (evt == null) return;
            var type = evt.GetType();
            foreach (var d in dispatchers.ToArray())
                if (d.Key.IsAssignableFrom(type)) d.Value(evt);
        }
    }
}
