using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.Attributes;
using UnityEngine.Serialization;
using uFrame.MVVM;
using UnityEngine;


namespace RenleDor.AEX
{
    public class VideoScreenViewBase : CenterCommonScreenView
    {
        
        #region View Model Properties

        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _RemoveLockStageCount;

        #region RemoveLockStageCount
        [UFGroup("RemoveLockStageCount")]
        [FormerlySerializedAs("_RemoveLockStageCountonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _RemoveLockStageCountOnlyWhenChanged = false;
        #endregion
		
		#endregion
        #region Toggles

        #region RemoveLockStageCount
        [UFToggleGroup("RemoveLockStageCount")]
        [HideInInspector]
        public bool _BindRemoveLockStageCount = true;


        #endregion
		
		#endregion

        /// <summary>
        ///Set the default view model identifier to be used when creating
        ///a new view models for this view.
        ///</summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        /// <summary>
        /// The view model type which this view can bind to.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(VideoScreenViewModel);
            }
        }

        /// <summary>
        /// Helper property to access the VideoScreen view model
        /// </summary>
        /// <value>The video screen view model.</value>
        public VideoScreenViewModel VideoScreen
        {
            get { return (VideoScreenViewModel)ViewModelObject; }
        }

        /// <summary>
        /// Initializes the viewmodel properties, and set's the viewmodels
        /// values from the view
        /// </summary>
        /// <param name="model">Model.</param>
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel (model);
            var vmodel = ((VideoScreenViewModel)model);
			    vmodel.RemoveLockStageCount = this._RemoveLockStageCount;
        }



        /// <summary>
        /// Binds the commands, events, properties, and collections
        /// on the view model to this view.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            
            if (_BindRemoveLockStageCount)
            {
                this.BindProperty(VideoScreen.RemoveLockStageCountProperty, RemoveLockStageCountChanged,_RemoveLockStageCountOnlyWhenChanged);
            }
			
            
        }
        
        #region Passive Event Handlers
            
        public virtual void RemoveLockStageCountChanged( int  arg1)
        {
            
        }
        #endregion
		

        #region Command Invokers

        public virtual void ExecuteUpdateVideoScreen()
        {
            var command = new UpdateVideoScreenCommand();
            command.Sender = VideoScreen; 
            VideoScreen.UpdateVideoScreen.OnNext(command);
        }

        public virtual void ExecuteUpdateVideoScreen(UpdateVideoScreenCommand command)
        {
            command.Sender = VideoScreen;
            VideoScreen.UpdateVideoScreen.OnNext(command);
        }

        public virtual void ExecuteEnterSubVideoScreenCmd(EnterSubVideoScreenCmdCommand command)
        {
            command.Sender = VideoScreen;
            VideoScreen.EnterSubVideoScreenCmd.OnNext(command);
        }

		#endregion

    }    
    
}
