// Stands in for uFrame.Kernel.uFrameComponent: a MonoBehaviour that publishes and listens on the kernel's event aggregator.
using System;
using System.Collections;
using System.Collections.Generic;
using uFrame.IOC;
using UnityEngine;

namespace uFrame.Kernel
{
    public class uFrameComponent : MonoBehaviour, IDisposableContainer
    {
        IEventAggregator eventAggregator;
        readonly List<IDisposable> disposer = new List<IDisposable>();

        public IEventAggregator EventAggregator
        {
            get { return eventAggregator ?? uFrameKernel.EventAggregator; }
            set { eventAggregator = value; }
        }

        public IUFrameContainer Container { get { return uFrameKernel.Container; } }

        public ICollection<IDisposable> Disposer { get { return disposer; } }

        public void Publish(object eventMessage) { EventAggregator.Publish(eventMessage); }

        public IObservable<TEvent> OnEvent<TEvent>() { return EventAggregator.GetEvent<TEvent>(); }

        // Waits for the kernel, then KernelLoaded().
        protected virtual IEnumerator Start()
        {
            while (!uFrameKernel.IsKernelLoaded) yield return null;
            KernelLoaded();
        }

        public virtual void KernelLoaded() { }

        protected virtual void OnDestroy()
        {
            DisposableContainerExtensions.DisposeAll(disposer);
        }
    }
}
