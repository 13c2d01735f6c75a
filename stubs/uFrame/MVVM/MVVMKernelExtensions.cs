// Stands in for uFrame.MVVM.MVVMKernelExtensions: registering managers, controllers and view models, and creating view models.
using System;
using System.Collections.Generic;
using uFrame.IOC;
using uFrame.Kernel;

namespace uFrame.MVVM
{
    public static class MVVMKernelExtensions
    {
        static readonly Dictionary<Type, Controller> controllers = new Dictionary<Type, Controller>();
        static readonly List<ViewModel> pending = new List<ViewModel>();

        // ---- registration ----

        // The manager goes in the container as IViewModelManager under the view model's name less "ViewModel".
        public static void RegisterViewModelManager<TViewModel>(this IUFrameContainer container, IViewModelManager manager)
        {
            container.RegisterInstance<IViewModelManager>(manager, ManagerName(typeof(TViewModel)));
        }

        public static void RegisterViewModelManager<TViewModel>(this ISystemLoader loader, IUFrameContainer container, IViewModelManager manager)
        {
            container.RegisterViewModelManager<TViewModel>(manager);
        }

        // Registered under its type and as a Controller; the kernel injects it and calls Setup() once every loader has loaded.
        public static void RegisterController<TController>(this IUFrameContainer container, TController controller) where TController : Controller
        {
            controller.Container = container;
            controller.EventAggregator = container.Resolve<IEventAggregator>() ?? uFrameKernel.EventAggregator;
            container.RegisterInstance<Controller>(controller, typeof(TController).Name);
            container.RegisterInstance(typeof(TController), controller);
            if (uFrameKernel.IsKernelLoaded)
            {
                container.Inject(controller);
                controller.Setup();
            }
        }

        public static void RegisterController<TController>(this ISystemLoader loader, IUFrameContainer container, TController controller) where TController : Controller
        {
            container.RegisterController(controller);
        }

        public static void RegisterViewModel<TViewModel>(this IUFrameContainer container, TViewModel viewModel, string identifier) where TViewModel : ViewModel
        {
            if (viewModel == null) return;
            if (string.IsNullOrEmpty(viewModel.Identifier)) viewModel.Identifier = identifier;
            container.RegisterInstance<TViewModel>(viewModel, identifier);
            if (viewModel.GetType() != typeof(TViewModel)) container.RegisterInstance(viewModel.GetType(), viewModel, identifier);
        }

        public static void RegisterViewModel<TViewModel>(this ISystemLoader loader, IUFrameContainer container, TViewModel viewModel, string identifier) where TViewModel : ViewModel
        {
            container.RegisterViewModel(viewModel, identifier);
        }

        // ---- creation ----

        public static TViewModel CreateViewModel<TViewModel>(string identifier = null) where TViewModel : ViewModel
        {
            return (TViewModel)Create(typeof(TViewModel), identifier, null);
        }

        public static TViewModel CreateViewModel<TViewModel>(this IUFrameContainer container, string identifier = null) where TViewModel : ViewModel
        {
            return (TViewModel)Create(typeof(TViewModel), identifier, null);
        }

        public static TViewModel CreateViewModel<TViewModel>(this ISystemLoader loader, string identifier = null) where TViewModel : ViewModel
        {
            return (TViewModel)Create(typeof(TViewModel), identifier, null);
        }

        public static ViewModel CreateViewModel(Type viewModelType, string identifier = null)
        {
            return Create(viewModelType, identifier, null);
        }

        internal static ViewModel Create(Type type, string identifier, Controller controller)
        {
            return Create(type, identifier, controller, null);
        }

        // Makes the view model (its controller's CreateEmpty, else constructor injection), injects it, names it,
        // Bind()s it, puts it in its manager and in the container under its identifier, publishes ViewModelCreatedEvent so
        // its controller initializes it (at once, or when the kernel sets the controllers up), then lets prepare fill it
        // (a view's InitializeViewModel).
        internal static ViewModel Create(Type type, string identifier, Controller controller, Action<ViewModel> prepare)
        {
            if (type == null) throw new ArgumentNullException("type", "view model type unknown");
            var container = uFrameKernel.Container;
            var aggregator = uFrameKernel.EventAggregator;
            if (controller == null) controllers.TryGetValue(type, out controller);
            ViewModel vm = controller == null ? null : controller.CreateEmpty();
            if (vm == null || !type.IsInstanceOfType(vm)) vm = (ViewModel)container.CreateInstance(type);
            else container.Inject(vm);
            if (vm.Aggregator == null) vm.Aggregator = aggregator;
            vm.Identifier = string.IsNullOrEmpty(identifier) ? Guid.NewGuid().ToString() : identifier;
            vm.Bind();
            var manager = container.Resolve<IViewModelManager>(ManagerName(vm.GetType()));
            if (manager != null) manager.Add(vm);
            container.RegisterInstance(vm.GetType(), vm, vm.Identifier);
            aggregator.Publish(new ViewModelCreatedEvent { ViewModel = vm });
            if (!vm.ControllerInitialized && !uFrameKernel.IsKernelLoaded) pending.Add(vm);
            if (prepare != null) prepare(vm);
            return vm;
        }

        // ---- disposal ----

        public static IDisposable DisposeWith(this IDisposable disposable, ViewModel viewModel)
        {
            if (disposable != null && viewModel != null) viewModel.Disposer.Add(disposable);
            return disposable;
        }

        // ---- kernel side ----

        public static Controller ControllerFor(Type viewModelType)
        {
            Controller controller;
            for (var t = viewModelType; t != null && t != typeof(object); t = t.BaseType)
                if (controllers.TryGetValue(t, out controller)) return controller;
            return null;
        }

        internal static void AddController(Controller controller)
        {
            var type = controller.ViewModelType;
            if (type != null) controllers[type] = controller;
        }

        // View models made before their controllers were set up: inject them again (names registered since) and hand them over.
        internal static void InitializePendingViewModels(IUFrameContainer container, bool last)
        {
            foreach (var vm in pending.ToArray())
            {
                if (vm.IsDisposed) continue;
                container.Inject(vm);
                var manager = container.Resolve<IViewModelManager>(ManagerName(vm.GetType()));
                if (manager != null) manager.Add(vm);
                var controller = ControllerFor(vm.GetType());
                if (controller == null) continue;
                try { controller.InitializeOnce(vm); }
                catch (Exception e) { UnityEngine.Debug.LogException(e); }
            }
            pending.RemoveAll(vm => vm.ControllerInitialized || vm.IsDisposed);
            if (last) pending.Clear();
        }

        internal static void Forget(ViewModel viewModel)
        {
            pending.Remove(viewModel);
            var container = uFrameKernel.Container;
            var manager = container.Resolve<IViewModelManager>(ManagerName(viewModel.GetType()));
            if (manager != null) manager.Remove(viewModel);
            container.UnregisterInstance(viewModel);
        }

        internal static void Reset()
        {
            controllers.Clear();
            pending.Clear();
        }

        internal static string ManagerName(Type viewModelType)
        {
            var name = viewModelType.Name;
            return name.EndsWith("ViewModel") ? name.Substring(0, name.Length - "ViewModel".Length) : name;
        }
    }
}
