// Stands in for uFrame.Kernel.uFrameKernel: the boot of loaders, controllers and services on the kernel's GameObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine;

namespace uFrame.Kernel
{
    // Boot, on the kernel's first Start: every ISystemLoader on this GameObject and its children gets the container
    // and the aggregator and Load(); the controllers they registered are injected and Setup(), and the view models
    // made meanwhile go to their controllers; every ISystemService is registered under its type, injected and Setup();
    // SystemsLoadedEvent; each service's SetupAsync() runs to its end; IsKernelLoaded turns true; KernelLoadedEvent.
    // A LoadSceneCommand published afterwards loads that scene additively.
    public class uFrameKernel : MonoBehaviour
    {
        static IUFrameContainer container;
        static IEventAggregator eventAggregator;
        static readonly List<ISystemLoader> systemLoaders = new List<ISystemLoader>();
        static readonly List<ISystemService> services = new List<ISystemService>();
        static bool booted;

        public static uFrameKernel Instance { get; private set; }
        public static bool IsKernelLoaded { get; private set; }
        public static List<ISystemLoader> SystemLoaders { get { return systemLoaders; } }
        public static List<ISystemService> Services { get { return services; } }

        public static IUFrameContainer Container
        {
            get
            {
                if (container == null)
                {
                    container = new UFrameContainer();
                    container.RegisterInstance<IEventAggregator>(EventAggregator);
                }
                return container;
            }
            set { container = value; }
        }

        public static IEventAggregator EventAggregator
        {
            get { return eventAggregator ?? (eventAggregator = new EventAggregator()); }
            set
            {
                eventAggregator = value;
                if (container != null) container.RegisterInstance<IEventAggregator>(value);
            }
        }

        // A kernel made after an earlier one was destroyed starts from nothing.
        protected virtual void Awake()
        {
            if (Instance != null) return;
            if (booted) Forget();
            Instance = this;
        }

        protected virtual IEnumerator Start()
        {
            Instance = this;
            booted = true;
            var c = Container;
            var aggregator = EventAggregator;
            c.RegisterInstance<uFrameKernel>(this);
            aggregator.GetEvent<LoadSceneCommand>().Subscribe(new ActionObserver<LoadSceneCommand>(command =>
                UnityEngine.SceneManagement.SceneManager.LoadScene(command.SceneName, UnityEngine.SceneManagement.LoadSceneMode.Additive)));

            services.Clear();
            services.AddRange(GetComponentsInChildren<ISystemService>());
            foreach (var service in services)
            {
                service.EventAggregator = aggregator;
                for (var t = service.GetType(); t != null && t != typeof(SystemServiceMonoBehavior) && t != typeof(object); t = t.BaseType)
                    if (t == service.GetType() || c.Resolve(t) == null) c.RegisterInstance(t, service);
                c.RegisterInstance<ISystemService>(service, service.GetType().Name);
            }

            systemLoaders.Clear();
            systemLoaders.AddRange(GetComponentsInChildren<ISystemLoader>());
            foreach (var loader in systemLoaders)
            {
                loader.Container = c;
                loader.EventAggregator = aggregator;
                c.RegisterInstance(loader.GetType(), loader);
                Try(() => c.Inject(loader));
                Try(loader.Load);
            }

            var controllers = c.ResolveAll<Controller>().ToList();
            foreach (var controller in controllers) Try(() => c.Inject(controller));
            foreach (var controller in controllers) Try(controller.Setup);
            MVVMKernelExtensions.InitializePendingViewModels(c, false);

            foreach (var service in services)
            {
                var s = service;
                Try(() => c.Inject(s));
                Try(s.Setup);
            }
            aggregator.Publish(new SystemsLoadedEvent { Kernel = this });

            foreach (var service in services)
            {
                var routine = Try(() => service.SetupAsync());
                while (routine != null)
                {
                    object current;
                    try
                    {
                        if (!routine.MoveNext()) break;
                        current = routine.Current;
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                        break;
                    }
                    yield return current;
                }
            }

            MVVMKernelExtensions.InitializePendingViewModels(c, true);
            IsKernelLoaded = true;
            aggregator.Publish(new KernelLoadedEvent { Kernel = this });
        }

        // Forgets the container, the aggregator and every view model, and destroys the kernel's GameObject;
        // a new kernel GameObject boots afresh.
        public void ResetKernel()
        {
            Forget();
            if (Instance == this) Instance = null;
            Destroy(gameObject);
        }

        static void Forget()
        {
            IsKernelLoaded = false;
            booted = false;
            MVVMKernelExtensions.Reset();
            systemLoaders.Clear();
            services.Clear();
            container = null;
            eventAggregator = null;
        }

        static void Try(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static T Try<T>(Func<T> func)
        {
            try { return func(); }
            catch (Exception e) { Debug.LogException(e); return default(T); }
        }
    }
}
