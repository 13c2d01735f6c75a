// Stands in for uFrame.MVVM.ViewModel and its command classes: the model a view binds and a controller handles.
using System;
using System.Collections.Generic;
using uFrame.Kernel;

namespace uFrame.MVVM
{
    public class ViewModel : IDisposable, IDisposableContainer
    {
        readonly List<IDisposable> disposer = new List<IDisposable>();
        List<ViewModelCommandInfo> commands;
        List<ViewModelPropertyInfo> properties;
        internal bool ControllerInitialized;
        internal bool IsDisposed;

        public ViewModel() { }

        public ViewModel(IEventAggregator aggregator) { Aggregator = aggregator; }

        public IEventAggregator Aggregator { get; set; }

        public string Identifier { get; set; }

        public ICollection<IDisposable> Disposer { get { return disposer; } }

        // Makes the properties and signals; CreateViewModel calls it once.
        public virtual void Bind() { }

        protected virtual void FillCommands(List<ViewModelCommandInfo> list) { }

        protected virtual void FillProperties(List<ViewModelPropertyInfo> list) { }

        public List<ViewModelCommandInfo> Commands
        {
            get
            {
                if (commands == null) { commands = new List<ViewModelCommandInfo>(); FillCommands(commands); }
                return commands;
            }
        }

        public List<ViewModelPropertyInfo> Properties
        {
            get
            {
                if (properties == null) { properties = new List<ViewModelPropertyInfo>(); FillProperties(properties); }
                return properties;
            }
        }

        public virtual void Read(ISerializerStream stream) { Identifier = stream.DeserializeString("Identifier"); }

        public virtual void Write(ISerializerStream stream) { stream.SerializeString("Identifier", Identifier); }

        public void Publish(object eventMessage) { (Aggregator ?? uFrameKernel.EventAggregator).Publish(eventMessage); }

        // Tells its controller (DisposingViewModel), leaves its manager and the container, disposes what it holds.
        public virtual void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            (Aggregator ?? uFrameKernel.EventAggregator).Publish(new ViewModelDestroyedEvent { ViewModel = this });
            MVVMKernelExtensions.Forget(this);
            DisposableContainerExtensions.DisposeAll(disposer);
        }

        public override string ToString() { return GetType().Name + "(" + Identifier + ")"; }
    }

    public class ViewModelCommand
    {
        public ViewModel Sender { get; set; }
    }

    public class ViewModelCommandInfo
    {
        public ViewModelCommandInfo(string name, ISignal signal) { Name = name; Signal = signal; }
        public string Name { get; set; }
        public ISignal Signal { get; set; }
        public Type ParameterType { get; set; }
    }

    public class ViewModelPropertyInfo
    {
        public ViewModelPropertyInfo(IObservableProperty property, bool isElementProperty, bool isCollectionProperty, bool isEnum, bool isComputed)
        {
            Property = property;
            IsElementProperty = isElementProperty;
            IsCollectionProperty = isCollectionProperty;
            IsEnum = isEnum;
            IsComputed = isComputed;
        }
        public IObservableProperty Property { get; set; }
        public bool IsElementProperty { get; set; }
        public bool IsCollectionProperty { get; set; }
        public bool IsEnum { get; set; }
        public bool IsComputed { get; set; }
    }

    public class ViewModelCreatedEvent
    {
        public ViewModel ViewModel { get; set; }
    }

    public class ViewModelDestroyedEvent
    {
        public ViewModel ViewModel { get; set; }
    }
}
