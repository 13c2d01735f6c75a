namespace RenleDor.AEX
{
    using UnityEngine;
    
    
    /// <summary>
    /// The concrete class for TestStageRootView
    /// Modify this class to add custom behaviour for this view.
    /// The Unity Inspector will display the designer properties for editing inside Unity.
    /// </summary>
    public class TestStageRootView : TestStageRootViewBase
	{
        
        /// <summary>
        /// Called when the VieModel has been connected to the view.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        /// <summary>
        /// Called when the ViewModel.Bind method is called.  This is used to register UI controllers or establish RX bindings
        /// </summary>
        public override void Bind()
        {
            base.Bind();
        }
        
        /// <summary>
        /// The event called when the value on FlowStatus has changed
        /// </summary>
        /// <param name="arg1"></param>
        public override void FlowStatusChanged(Invert.StateMachine.State arg1)
        {
            base.FlowStatusChanged(arg1);
        }
        
        /// <summary>
        /// The state transition method invoked when the FlowStatus is TSFS_Assets
        /// </summary>
        public override void OnTSFS_Assets()
        {
            base.OnTSFS_Assets();
            ModeSwitcher.InitMode();
            TutorialService.StandaloneMode = true;
            SFS_SetStandaloneMode ev = new SFS_SetStandaloneMode();
            ev.value = true;
            Publish(ev);

            uFrame.Kernel.LoadSceneCommand loadCmd = new uFrame.Kernel.LoadSceneCommand();
            loadCmd.SceneName = "LoadingScene";
            this.Publish(loadCmd);

        }

        /// <summary>
        /// The state transition method invoked when the FlowStatus is TSFS_Standby
        /// </summary>
        public override void OnTSFS_Standby()
        {
            base.OnTSFS_Standby();

            Debug.Log("OnTSFS_Standby");
        }
    }
}
