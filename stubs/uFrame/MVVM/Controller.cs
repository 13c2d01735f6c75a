// Stands in for uFrame.MVVM.Controller: handles the view models of one type (Initialize each created one, DisposingViewModel each disposed one).
using System;
using uFrame.IOC;
using uFrame.Kernel;

namespace uFrame.MVVM
{
    public class Controller
    {
        Type viewModelType;
        bool viewModelTypeKnown;

        [Inject]
        public IUFrameContainer Container { get; set; }

        [Inject]
        public IEventAggregator EventAggregator { get; set; }

        // The view model type it handles: the type CreateEmpty() makes.
        public virtual Type ViewModelType
        {
            get
            {
                if (!viewModelTypeKnown)
                {
                    viewModelTypeKnown = true;
                    try
                    {
                        var probe = CreateEmpty();
                        if (probe != null) viewModelType = probe.GetType();
                    }
                    catch (Exception) { viewModelType = null; }
                }
                return viewModelType;
            }
        }

        // Listens for created and disposed view models; those of its type (or of a subtype no other controller claims) come here.
        public virtual void Setup()
        {
            MVVMKernelExtensions.AddController(this);
            if (EventAggregator == null) EventAggregator = uFrameKernel.EventAggregator;
            EventAggregator.GetEvent<ViewModelCreatedEvent>().Subscribe(new ActionObserver<ViewModelCreatedEvent>(e =>
            {
                if (e.ViewModel != null && MVVMKernelExtensions.ControllerFor(e.ViewModel.GetType()) == this) InitializeOnce(e.ViewModel);
            }));
            EventAggregator.GetEvent<ViewModelDestroyedEvent>().Subscribe(new ActionObserver<ViewModelDestroyedEvent>(e =>
            {
                if (e.ViewModel != null && MVVMKernelExtensions.ControllerFor(e.ViewModel.GetType()) == this) DisposingViewModel(e.ViewModel);
            }));
        }

        internal void InitializeOnce(ViewModel viewModel)
        {
            if (viewModel.ControllerInitialized) return;
            viewModel.ControllerInitialized = true;
            Initialize(viewModel);
        }

        public virtual void Initialize(ViewModel viewModel) { }

        public virtual void DisposingViewModel(ViewModel viewModel) { }

        public virtual ViewModel CreateEmpty() { return null; }

        public TViewModel CreateViewModel<TViewModel>(string identifier = null) where TViewModel : ViewModel
        {
            return MVVMKernelExtensions.CreateViewModel<TViewModel>(identifier);
        }

        public ViewModel Create(string identifier = null)
        {
            return MVVMKernelExtensions.Create(ViewModelType, identifier, this);
        }

        public void Publish(object eventMessage) { (EventAggregator ?? uFrameKernel.EventAggregator).Publish(eventMessage); }

        public IObservable<TEvent> OnEvent<TEvent>() { return (EventAggregator ?? uFrameKernel.EventAggregator).GetEvent<TEvent>(); }
    }
}
