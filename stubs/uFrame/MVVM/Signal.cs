// Stands in for uFrame.MVVM.Signal<T>: a view model command; OnNext runs the controller's handler, then tells the subscribers.
using System;
using uFrame.Kernel;

namespace uFrame.MVVM
{
    public interface ISignal
    {
        ViewModel Owner { get; }
    }

    public class Signal<T> : ISignal, IObservable<T>, IObserver<T>
    {
        readonly ObserverList<T> observers = new ObserverList<T>();

        public Signal() { }

        public Signal(ViewModel owner) { Owner = owner; }

        public Signal(ViewModel owner, Action<T> action)
        {
            Owner = owner;
            Action = action;
        }

        public ViewModel Owner { get; set; }

        // The controller's handler, set when the controller initializes the owner.
        public Action<T> Action { get; set; }

        // A command without a sender gets the owner as its sender.
        public void OnNext(T value)
        {
            var command = (object)value as ViewModelCommand;
            if (command != null && command.Sender == null) command.Sender = Owner;
            if (Action != null) Action(value);
            observers.OnNext(value);
        }

        public IDisposable Subscribe(IObserver<T> observer) { return observers.Add(observer); }

        void IObserver<T>.OnError(Exception error) { throw error; }
        void IObserver<T>.OnCompleted() { }
    }
}
