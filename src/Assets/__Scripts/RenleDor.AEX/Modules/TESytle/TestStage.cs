using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.Json;
using uFrame.Serialization;
using Invert.StateMachine;
using UnityEngine;
using UniRx;

namespace RenleDor.AEX
{
    public class TestStageRootControllerBase : uFrame.MVVM.Controller
    {
        private uFrame.MVVM.IViewModelManager _TestStageRootViewModelManager;
        private TestStageRootViewModel _TestStageRoot;

        /// <summary>
        /// The view model for TestStageRoot
        /// </summary>
        [uFrame.IOC.Inject("TestStageRoot")]
        public uFrame.MVVM.IViewModelManager TestStageRootViewModelManager
        {
            get
            {
                return _TestStageRootViewModelManager;
            }
            set
            {
                _TestStageRootViewModelManager = value;
            }
        }
        /// <summary>
        /// The currently selected TestStageRootViewModel
        /// </summary>
        [uFrame.IOC.Inject("TestStageRoot")]
        public TestStageRootViewModel TestStageRoot
        {
            get
            {
                return _TestStageRoot;
            }
            set
            {
                _TestStageRoot = value;
            }
        }

        /// <summary>
        /// Convenience property for accessing all TestStageRootViewModels in this controller.
        /// </summary>
        public IEnumerable<TestStageRootViewModel> TestStageRootViewModels
        {
            get
            {
                return TestStageRootViewModelManager.OfType<TestStageRootViewModel>();
            }
        }


        /// <summary>
        /// This method is called after EventAggregator, Resolver, Container properties are set.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
        }
    
        /// <summary>
        /// Must implement this method and call InitializeTestStageRoot, for more information check out the documentation
        /// on View Model Controllers.
        /// </summary>
        /// <param name="viewModel">The view model to be intialized</param>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            InitializeTestStageRoot((TestStageRootViewModel)viewModel);
        }
    
    
        /// <summary>
        /// Creates a viewmodel TestStageRootViewModel.
        /// </summary>
        /// <returns>The newly created viewmodel</returns>
        public virtual TestStageRootViewModel CreateTestStageRoot()
        {
            return (TestStageRootViewModel) Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new TestStageRootViewModel(EventAggregator);
        }

        /// <summary>
        /// Public interface method for initializing a new viewmodel TestStageRootViewModel.
        /// </summary>
        /// <param name="viewModel">The view model that is going to be initialized as part of this controller.</param>
        public virtual void InitializeTestStageRoot(TestStageRootViewModel viewModel)
        {
            TestStageRootViewModelManager.Add(viewModel);
        }

        /// <summary>
        /// Called before the View Model has been destroyed.  You can listen to events of this viewmodel directly here
        /// or access its view.
        /// </summary>
        /// <param name="viewModel"></param>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            TestStageRootViewModelManager.Remove(viewModel);
        }
    }

    public class TestStageRootController : TestStageRootControllerBase
    {
        /// <summary>
        /// InitializeTestStageRoot
        /// </summary>
        /// <param name="viewModel">TestStageRootViewModel</param>
        public override void InitializeTestStageRoot(TestStageRootViewModel viewModel)
        {
            base.InitializeTestStageRoot(viewModel);
        }
    }
    public class TESFlowStatusSM : Invert.StateMachine.StateMachine
    {
        public TESFlowStatusSM(uFrame.MVVM.ViewModel vm, string propertyName)
            : base(vm, propertyName)
        {
        }

        public TESFlowStatusSM()
            : base(null, string.Empty)
        {
        }

        private Invert.StateMachine.StateMachineTrigger _TSFST_AssetsReady;

        private TSFS_Assets _TSFS_Assets;

        private TSFS_Standby _TSFS_Standby;

        public override Invert.StateMachine.State StartState
        {
            get
            {
                return TSFS_Assets;
            }
        }

        public virtual Invert.StateMachine.StateMachineTrigger TSFST_AssetsReady
        {
            get
            {
                if ((_TSFST_AssetsReady == null))
                {
                    _TSFST_AssetsReady = new Invert.StateMachine.StateMachineTrigger(this, "TSFST_AssetsReady");
                }
                return _TSFST_AssetsReady;
            }
            set
            {
                _TSFST_AssetsReady = value;
            }
        }

        public virtual TSFS_Assets TSFS_Assets
        {
            get
            {
                if ((_TSFS_Assets == null))
                {
                    _TSFS_Assets = new TSFS_Assets();
                }
                return _TSFS_Assets;
            }
            set
            {
                _TSFS_Assets = value;
            }
        }

        public virtual TSFS_Standby TSFS_Standby
        {
            get
            {
                if ((_TSFS_Standby == null))
                {
                    _TSFS_Standby = new TSFS_Standby();
                }
                return _TSFS_Standby;
            }
            set
            {
                _TSFS_Standby = value;
            }
        }

        public override void Compose(System.Collections.Generic.List<Invert.StateMachine.State> states)
        {
            base.Compose(states);
            this.TSFS_Assets.TSFST_AssetsReady = new Invert.StateMachine.StateTransition("TSFST_AssetsReady", this.TSFS_Assets, this.TSFS_Standby);
            this.Transitions.Add(this.TSFS_Assets.TSFST_AssetsReady);
            this.TSFS_Assets.AddTrigger(this.TSFST_AssetsReady, this.TSFS_Assets.TSFST_AssetsReady);
            this.TSFS_Assets.StateMachine = this;
            states.Add(this.TSFS_Assets);
            this.TSFS_Standby.StateMachine = this;
            states.Add(this.TSFS_Standby);
        }
    }

    public class TSFS_Assets : Invert.StateMachine.State
    {
        private Invert.StateMachine.StateTransition _TSFST_AssetsReady;

        public Invert.StateMachine.StateTransition TSFST_AssetsReady
        {
            get
            {
                return _TSFST_AssetsReady;
            }
            set
            {
                _TSFST_AssetsReady = value;
            }
        }

        public override string Name
        {
            get
            {
                return "TSFS_Assets";
            }
        }

        /// <summary>
        /// Transition to the TSFS_Standby state given TSFST_AssetsReady
        /// </summary>
        public virtual void TSFST_AssetsReadyTransition()
        {
            Transition(TSFST_AssetsReady);
        }
    }

    public class TSFS_Standby : Invert.StateMachine.State
    {
        public override string Name
        {
            get
            {
                return "TSFS_Standby";
            }
        }
    }

    public class TestStageServiceBase : uFrame.Kernel.SystemServiceMonoBehavior
    {


        /// <summary>
        /// Setup method is called when this service is active.  When this service is added to a system the event subscriptions
        /// will be configured.  When the service is added as a sub service to another service, the setup method wont be called
        /// until the parent service gets setup.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
            this.OnEvent<TSS_FinishedAssetsLoading>().Subscribe(TSS_FinishedAssetsLoadingHandler);
        }
        /// <summary>
        /// Event Handler for TSS_FinishedAssetsLoading
        /// </summary>
        public virtual void TSS_FinishedAssetsLoadingHandler(TSS_FinishedAssetsLoading data)
        {
        }
    }

    public class TestStageService : TestStageServiceBase
    {

        [uFrame.IOC.Inject("TestStageRoot")]
        public TestStageRootViewModel TestStageRootVM;
        public override void TSS_FinishedAssetsLoadingHandler(TSS_FinishedAssetsLoading data)
        {
            base.TSS_FinishedAssetsLoadingHandler(data);
            TestStageRootVM.FlowStatusProperty.TSFST_AssetsReady.OnNext(true);
        }
    }

    public class TSS_FinishedAssetsLoadingBase
    {


        public virtual string Serialize()
        {
            var n = new JSONClass();
            return n.ToString();
        }

        public virtual void Deserialize(string json)
        {
            JSONNode N = JSON.Parse(json);
        }

    }

    
    public class TSS_FinishedAssetsLoading  : TSS_FinishedAssetsLoadingBase
    {


    }
    /// <summary>
    /// The base class for TestStageSystemLoader
    /// Do not modify this file, it will be overwritten.
    /// </summary>
    public class TestStageSystemLoaderBase : uFrame.Kernel.SystemLoader
    {
        private TestStageRootViewModel _TestStageRoot;
        private TestStageRootController _TestStageRootController;
    
        [uFrame.IOC.Inject("TestStageRoot")]
        public virtual TestStageRootViewModel TestStageRoot
        {
            get
            {
                if (_TestStageRoot == null)
                {
                    _TestStageRoot = this.CreateViewModel<TestStageRootViewModel>("TestStageRoot");
                }
                return _TestStageRoot;
            }
            set
            {
            }
        }
        [uFrame.IOC.Inject]
        public virtual TestStageRootController TestStageRootController
        {
            get
            {
                if (_TestStageRootController == null)
                {
                    _TestStageRootController = Container.CreateInstance(typeof(TestStageRootController)) as TestStageRootController;
                }
                return _TestStageRootController;
            }
            set
            {
                _TestStageRootController = value;
            }
        }

        public override void Load()
        {
        
            this.RegisterViewModelManager<TestStageRootViewModel>(this.Container, new ViewModelManager<TestStageRootViewModel>());
            this.RegisterController<TestStageRootController>(this.Container, this.TestStageRootController);
            this.RegisterViewModel<TestStageRootViewModel>(this.Container, TestStageRoot, "TestStageRoot");

        }
    }

    /// <summary>
    /// The concrete class for TestStageSystemLoader
    /// Modify this class to customize the loader.
    /// </summary>
    public class TestStageSystemLoader : TestStageSystemLoaderBase
    {
        public override void Load()
        {
            base.Load();

        }
    }
    public class TestStageRootViewModelBase : uFrame.MVVM.ViewModel
    {
    
        public TestStageRootViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        private TESFlowStatusSM _FlowStatusProperty;

        public virtual TESFlowStatusSM FlowStatusProperty
        {
            get { return _FlowStatusProperty; }
            set { _FlowStatusProperty = value; }
        }

        /// <summary>
        /// Gets or sets the state of the FlowStatus
        /// </summary>
        public virtual Invert.StateMachine.State FlowStatus
        {
            get { return FlowStatusProperty.Value; }
            set { FlowStatusProperty.Value = value; }
        }
        
        public override void Bind()
        {
            base.Bind();
        
            _FlowStatusProperty = new TESFlowStatusSM(this, "FlowStatus");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            
            // Sets the state using the state machine's state list, and the StateName property of this view model.
            _FlowStatusProperty.SetState(stream.DeserializeString("FlowStatus"));
        }
    
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);

            stream.SerializeString("FlowStatus", FlowStatus.Name);
        }
        
    
        /// <summary>
        /// Fills the UI commands that are available for this view model.
        /// </summary>
        /// <param name="list">The list.</param>
        protected override void FillCommands(List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
    
        /// <summary>
        /// Fills the properties (including collections).  Properties are considered
        /// any publis member that has a getter and setter.
        /// </summary>
        /// <param name="list">The list.</param>
        protected override void FillProperties(List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            
            list.Add(new ViewModelPropertyInfo(_FlowStatusProperty, false, false, false, false));
        
        }
    }

    public class TestStageRootViewModel : TestStageRootViewModelBase
    {
        public TestStageRootViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
