// Stands in for uFrame.Kernel's system loaders and services: the parts the kernel loads, injects and sets up at boot.
using System.Collections;
using uFrame.IOC;
using UnityEngine;

namespace uFrame.Kernel
{
    public interface ISystemLoader
    {
        IUFrameContainer Container { get; set; }
        IEventAggregator EventAggregator { get; set; }
        void Load();
    }

    public interface ISystemService
    {
        IEventAggregator EventAggregator { get; set; }
        void Setup();
        IEnumerator SetupAsync();
    }

    public class SystemLoader : MonoBehaviour, ISystemLoader
    {
        public IUFrameContainer Container { get; set; }
        public IEventAggregator EventAggregator { get; set; }

        public virtual void Load() { }
    }

    public class SystemServiceMonoBehavior : uFrameComponent, ISystemService
    {
        public virtual void Setup() { }

        public virtual IEnumerator SetupAsync() { yield break; }
    }
}
