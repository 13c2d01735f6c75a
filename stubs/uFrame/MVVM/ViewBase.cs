// Stands in for uFrame.MVVM.ViewBase and MVVMComponent: a MonoBehaviour that fetches its view model once the kernel has loaded and binds to it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using UniRx;
using UnityEngine;

namespace uFrame.MVVM
{
    public class MVVMComponent : uFrameComponent
    {
        // A view for the model from the prefab named after the model's type (less "ViewModel"), bound to it at once.
        public ViewBase InstantiateView(ViewModel model)
        {
            var name = model == null ? null : MVVMKernelExtensions.ManagerName(model.GetType());
            return InstantiateView(name == null ? null : Resources.Load(name) as GameObject, name, model, null);
        }

        public ViewBase InstantiateView(string prefabName, ViewModel model)
        {
            return InstantiateView(Resources.Load(prefabName) as GameObject, prefabName, model, null);
        }

        public ViewBase InstantiateView(string prefabName, string identifier)
        {
            return InstantiateView(Resources.Load(prefabName) as GameObject, prefabName, null, identifier);
        }

        public ViewBase InstantiateView(GameObject prefab, ViewModel model)
        {
            return InstantiateView(prefab, prefab == null ? null : prefab.name, model, null);
        }

        public ViewBase InstantiateView(GameObject prefab, ViewModel model, string identifier)
        {
            return InstantiateView(prefab, prefab == null ? null : prefab.name, model, identifier);
        }

        // The copy goes under this component's transform; a prefab without a view gets the view made for the model's type,
        // with placeholders for its references. Given a model, the view binds now (after filling it from its own fields, if
        // it is set to initialize its model); else at its Start or ViewService.FetchViewModel.
        ViewBase InstantiateView(GameObject prefab, string name, ViewModel model, string identifier)
        {
            var go = prefab != null ? UnityEngine.Object.Instantiate(prefab) : new GameObject(name ?? (model == null ? "View" : model.GetType().Name));
            go.transform.SetParent(transform, false);
            var view = go.GetComponent<ViewBase>();
            if (view == null && model != null)
            {
                var viewType = ViewTypes.For(model.GetType());
                if (viewType != null) view = (ViewBase)Placeholders.AddComponent(go, viewType);
            }
            if (view == null)
            {
                Debug.LogWarning("InstantiateView: no view for " + (name ?? "?") + (model == null ? "" : " / " + model.GetType().Name));
                return null;
            }
            if (!string.IsNullOrEmpty(identifier)) view.Identifier = identifier;
            if (model == null) return view;
            view.SetViewModelObjectSilently(model);
            if (view.OverrideViewModel) view.InitializeWith(model);
            view.SetupBindings();
            return view;
        }
    }

    // Finds the view class for a view model type: the one named like it ("XViewModel" -> "XView"), else one whose ViewModelType is it.
    static class ViewTypes
    {
        static readonly Dictionary<Type, Type> cache = new Dictionary<Type, Type>();
        static List<Type> all;

        internal static Type For(Type viewModelType)
        {
            Type found;
            if (cache.TryGetValue(viewModelType, out found)) return found;
            if (all == null)
                all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                    .Where(t => typeof(ViewBase).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters).ToList();
            for (var vmType = viewModelType; found == null && vmType != null && vmType != typeof(ViewModel); vmType = vmType.BaseType)
            {
                var name = MVVMKernelExtensions.ManagerName(vmType) + "View";
                found = all.FirstOrDefault(t => t.Name == name && t.Namespace == vmType.Namespace) ?? all.FirstOrDefault(t => t.Name == name);
                if (found == null)
                    found = all.Where(t => ViewModelTypeOf(t) == vmType).OrderByDescending(Depth).FirstOrDefault();
            }
            cache[viewModelType] = found;
            return found;
        }

        static Type ViewModelTypeOf(Type viewType)
        {
            try { return ((ViewBase)RuntimeHelpers.GetUninitializedObject(viewType)).ViewModelType; }
            catch (Exception) { return null; }
        }

        static int Depth(Type t) { int d = 0; for (; t != null; t = t.BaseType) d++; return d; }
    }

    public interface IBindable
    {
        IDisposable AddBinding(IDisposable binding);
    }

    // Start (after the kernel has loaded): fetch the view model by Identifier / DefaultIdentifier from the container, or
    // create it (then InitializeViewModel fills it from the view's fields), inject the view, PreBind, Bind, AfterBind.
    public class ViewBase : MVVMComponent, IBindable
    {
        ViewModel viewModel;
        string identifier;
        bool injected;
        readonly List<IDisposable> bindings = new List<IDisposable>();

        public virtual Type ViewModelType { get { return null; } }

        public virtual string DefaultIdentifier { get { return null; } }

        public string Identifier
        {
            get
            {
                if (!string.IsNullOrEmpty(identifier)) return identifier;
                if (viewModel != null) return viewModel.Identifier;
                return DefaultIdentifier;
            }
            set { identifier = value; }
        }

        public ViewModel ViewModelObject
        {
            get { return viewModel; }
            set
            {
                if (viewModel == value) return;
                viewModel = value;
                if (IsBound)
                {
                    DisposeBindings();
                    if (value != null) SetupBindings();
                }
            }
        }

        public bool IsBound { get; set; }

        public bool InjectView { get; set; } = true;

        // the inspector's "Initialize ViewModel", kept in the scene or prefab
        [SerializeField] bool overrideViewModel;
        public bool OverrideViewModel { get { return overrideViewModel; } set { overrideViewModel = value; } }

        public void SetViewModelObjectSilently(ViewModel model) { viewModel = model; }

        public void SetIdentifierSilently(string id) { identifier = id; }

        public T GetViewModel<T>() where T : ViewModel { return (viewModel ?? FetchViewModel()) as T; }

        public ViewModel FetchViewModel()
        {
            if (viewModel != null) return viewModel;
            var type = ViewModelType;
            if (type == null) return null;
            var id = !string.IsNullOrEmpty(identifier) ? identifier : DefaultIdentifier;
            ViewModel found = string.IsNullOrEmpty(id) ? null : uFrameKernel.Container.Resolve(type, id) as ViewModel;
            if (found != null)
            {
                viewModel = found;
                if (OverrideViewModel) InitializeViewModel(found);
                return found;
            }
            return MVVMKernelExtensions.Create(type, id, null, vm =>
            {
                viewModel = vm;
                InitializeViewModel(vm);
            });
        }

        protected virtual void InitializeViewModel(ViewModel model) { }

        internal void InitializeWith(ViewModel model) { InitializeViewModel(model); }

        protected virtual void PreBind() { }

        public virtual void Bind() { }

        public virtual void AfterBind() { }

        public void SetupBindings()
        {
            if (viewModel == null) return;
            if (bindings.Count > 0) DisposeBindings();
            if (InjectView && !injected)
            {
                injected = true;
                uFrameKernel.Container.Inject(this);
            }
            IsBound = true;
            PreBind();
            Bind();
            AfterBind();
        }

        public void DisposeBindings()
        {
            DisposableContainerExtensions.DisposeAll(bindings);
            IsBound = false;
        }

        public IDisposable AddBinding(IDisposable binding)
        {
            if (binding != null) bindings.Add(binding);
            return binding;
        }

        // A view given its model binds then, and not again here, even when the game has marked it unbound since.
        public override void KernelLoaded()
        {
            if (IsBound || bindings.Count > 0) return;
            if (FetchViewModel() != null) SetupBindings();
        }

        // Every frame while the view is active and enabled.
        public IObservable<Unit> UpdateAsObservable()
        {
            return new AnonymousObservable<Unit>(observer =>
            {
                var subscription = Observable.EveryUpdate().Subscribe(new ActionObserver<long>(_ =>
                {
                    if (this != null && isActiveAndEnabled) observer.OnNext(Unit.Default);
                }));
                Disposer.Add(subscription);
                return new ActionDisposable(() => { Disposer.Remove(subscription); subscription.Dispose(); });
            });
        }

        // ---- bindings as members ----

        public IDisposable BindProperty<T>(P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            return ViewBindings.BindProperty(this, property, changed, onlyWhenChanged);
        }

        public IDisposable BindProperty<T>(IBindable bindable, P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            return ViewBindings.BindProperty(bindable, property, changed, onlyWhenChanged);
        }

        public IDisposable BindStateProperty<T>(P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            return ViewBindings.BindStateProperty(this, property, changed, onlyWhenChanged);
        }

        public IDisposable BindStateProperty<T>(IBindable bindable, P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            return ViewBindings.BindStateProperty(bindable, property, changed, onlyWhenChanged);
        }

        public IDisposable BindCommandExecuted<T>(Signal<T> signal, Action<T> executed)
        {
            return ViewBindings.BindCommandExecuted(this, signal, executed);
        }

        public IDisposable BindCommandExecuted<T>(IBindable bindable, Signal<T> signal, Action<T> executed)
        {
            return ViewBindings.BindCommandExecuted(bindable, signal, executed);
        }

        public IDisposable BindToViewCollection<T>(ModelCollection<T> collection, Func<ViewModel, ViewBase> createView, Action<ViewBase> added, Action<ViewBase> removed, Transform parent = null, bool viewFirst = false)
        {
            return ViewBindings.BindToViewCollection(this, collection, createView, added, removed, parent, viewFirst);
        }

        public IDisposable BindToViewCollection<T>(ViewBase view, ModelCollection<T> collection, Func<ViewModel, ViewBase> createView, Action<ViewBase> added, Action<ViewBase> removed, Transform parent = null, bool viewFirst = false)
        {
            return ViewBindings.BindToViewCollection(view, collection, createView, added, removed, parent, viewFirst);
        }

        // ---- life ----

        protected virtual void OnEnable() { }

        protected virtual void OnDisable() { }

        protected override void OnDestroy()
        {
            DisposeBindings();
            base.OnDestroy();
        }
    }

    public class ViewComponent : uFrameComponent
    {
        ViewBase view;

        public ViewBase View
        {
            get { return view ?? (view = GetComponent<ViewBase>()); }
            set { view = value; }
        }
    }

    public static class ViewExtensions
    {
        public static ViewModel GetViewModel(this GameObject gameObject)
        {
            var view = gameObject == null ? null : gameObject.GetComponent<ViewBase>();
            return view == null ? null : view.ViewModelObject ?? view.FetchViewModel();
        }

        public static T GetViewModel<T>(this GameObject gameObject) where T : ViewModel { return GetViewModel(gameObject) as T; }

        public static ViewBase GetView(this GameObject gameObject) { return gameObject == null ? null : gameObject.GetComponent<ViewBase>(); }

        public static T GetView<T>(this GameObject gameObject) where T : ViewBase { return gameObject == null ? null : gameObject.GetComponent<T>(); }

        public static ViewModel GetViewModel(this Component component) { return component == null ? null : GetViewModel(component.gameObject); }

        public static T GetViewModel<T>(this Component component) where T : ViewModel { return GetViewModel(component) as T; }

        public static ViewBase GetView(this Component component) { return component == null ? null : component.GetComponent<ViewBase>(); }

        public static T GetView<T>(this Component component) where T : ViewBase { return component == null ? null : component.GetComponent<T>(); }

        // Each click sends a new command (its sender the signal's owner) through the signal.
        public static IDisposable BindButtonToCommand<T>(this UnityEngine.UI.Button button, Signal<T> command)
        {
            UnityEngine.Events.UnityAction click = () => command.OnNext(Activator.CreateInstance<T>());
            button.onClick.AddListener(click);
            return new ActionDisposable(() => button.onClick.RemoveListener(click));
        }
    }
}
