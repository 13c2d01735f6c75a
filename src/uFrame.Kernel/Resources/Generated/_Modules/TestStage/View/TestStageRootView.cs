namespace RenleDor.AEX
{
    using System;
    using System.Xml.Serialization;
    using UnityEngine;
    
    
    /// <summary>
    /// The base class for TestStageRootView
    /// Do not modify this file, it will be overwritten.
    /// </summary>
    public class TestStageRootViewBase : uFrame.MVVM.ViewBase
	{
        
        /// <summary>
        /// Passed to BindStateProperty as its only-when-changed flag. FormerlySerializedAs keeps
        /// values saved under the older field name.
        /// </summary>
        [SerializeField()]
        [UFGroup("FlowStatus")]
        [HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAs("_FlowStatusonlyWhenChanged")]
        protected bool _FlowStatusOnlyWhenChanged;
        
        /// <summary>
        /// When false, Bind skips the FlowStatus binding, so FlowStatusChanged and the On hooks are
        /// never called from it.
        /// </summary>
        [UFToggleGroup("FlowStatus")]
        [HideInInspector()]
        public bool _BindFlowStatus = true;
        
        /// <summary>
        /// The Identifier of the default view model where this view will be placed when its created.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return "TestStageRoot";
            }
        }

        /// <summary>
        /// The ViewModel Type for this view
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(TestStageRootViewModel);
            }
        }

        /// <summary>
        /// The current typed ViewModel for this View.
        /// </summary>
        public TestStageRootViewModel TestStageRoot
        {
            get
            {
                // The cast throws if ViewModelObject holds another view model type. It yields null
                // when no view model is set.
                return (TestStageRootViewModel)this.ViewModelObject;
            }
        }

        /// <summary>
        /// Called when the VieModel has been connected to the view.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
            TestStageRootViewModel viewModel = ((TestStageRootViewModel)(model));
            
        }
        
        /// <summary>
        /// Called when the ViewModel.Bind method is called.  This is used to register UI controllers or establish RX bindings
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindFlowStatus)
            {
                uFrame.MVVM.Bindings.ViewBindings.BindStateProperty<Invert.StateMachine.State > (this, this.TestStageRoot.FlowStatusProperty, FlowStatusChanged, _FlowStatusOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// The event that is called whenever the view model has a change to the FlowStatus
        /// </summary>
        /// <param name="arg1"></param>
        public virtual void FlowStatusChanged(Invert.StateMachine.State arg1)
        {
            // These are separate checks, not else-if. A state of neither type triggers no hook.
            if ((arg1 is TSFS_Assets))
            {
                this.OnTSFS_Assets();
            }
            if ((arg1 is TSFS_Standby))
            {
                this.OnTSFS_Standby();
            }
        }
        
        /// <summary>
        /// Occurs when the Assets state transition has been performed on the FlowStatus property
        /// </summary>
        public virtual void OnTSFS_Assets()
        {
        }
        
        /// <summary>
        /// Occurs when the Standby state transition has been performed on the FlowStatus property
        /// </summary>
        public virtual void OnTSFS_Standby()
        {
        }
    }
}
