/*
 * Connects a single record entry in the UI to its RecordItemViewModel through uFrame MVVM. Values
 * stored on the component seed the view model once, in InitializeViewModel. Bind then subscribes
 * the view to five of those properties, each behind its own inspector toggle and change flag, and
 * routes changes to empty virtual handlers that subclasses override. In the other direction, the
 * Execute methods build or accept command objects, stamp the bound view model as sender and push
 * them into the view model's command streams. A view model must therefore be bound before Bind or
 * any Execute method runs.
 */
using System;
using System.Linq;
using uFrame.Kernel;
using uFrame.Attributes;
using UnityEngine.Serialization;
using uFrame.MVVM;
using UnityEngine;


namespace RenleDor.AEX
{
    public class RecordItemViewBase : ViewBase
    {
        
        #region View Model Properties

        /// <summary>
        /// Seed value for the view model. Each of these seven fields is copied into the matching
        /// view model property when the model is initialized, and this class does not read them
        /// again afterwards.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _Time;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _Praise;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _LevelName;
        /// <summary>
        /// _StageInfo and _PlayFabID have no bind toggle or change handler in this class; they
        /// reach the view model only through InitializeViewModel.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public StageInfo _StageInfo;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public string _PlayFabID;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _ShowIndex;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public bool _IsUsing;

        #region Praise
        /// <summary>
        /// Passed as the third argument of the Praise BindProperty call in Bind; each
        /// OnlyWhenChanged field below does the same for its own property, and FormerlySerializedAs
        /// keeps values saved under the older lower-case field name.
        /// </summary>
        [UFGroup("Praise")]
        [FormerlySerializedAs("_PraiseonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _PraiseOnlyWhenChanged = false;
        #endregion
		
        #region Time
        [UFGroup("Time")]
        [FormerlySerializedAs("_TimeonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _TimeOnlyWhenChanged = false;
        #endregion
		
        #region LevelName
        [UFGroup("LevelName")]
        [FormerlySerializedAs("_LevelNameonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _LevelNameOnlyWhenChanged = false;
        #endregion
		
        #region ShowIndex
        [UFGroup("ShowIndex")]
        [FormerlySerializedAs("_ShowIndexonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _ShowIndexOnlyWhenChanged = false;
        #endregion
		
        #region IsUsing
        [UFGroup("IsUsing")]
        [FormerlySerializedAs("_IsUsingonlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _IsUsingOnlyWhenChanged = false;
        #endregion
		
		#endregion
        #region Toggles

        #region Praise
        /// <summary>
        /// When false, Bind skips the PraiseProperty subscription, so that property never calls
        /// PraiseChanged; each _Bind toggle below gates its own property the same way.
        /// </summary>
        [UFToggleGroup("Praise")]
        [HideInInspector]
        public bool _BindPraise = true;
        #endregion
		
        #region LevelName
        [UFToggleGroup("LevelName")]
        [HideInInspector]
        public bool _BindLevelName = true;
        #endregion
		
        #region Time
        [UFToggleGroup("Time")]
        [HideInInspector]
        public bool _BindTime = true;
        #endregion
		
        #region ShowIndex
        [UFToggleGroup("ShowIndex")]
        [HideInInspector]
        public bool _BindShowIndex = true;
        #endregion
		
        #region IsUsing
        [UFToggleGroup("IsUsing")]
        [HideInInspector]
        public bool _BindIsUsing = true;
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
                // Keep this in step with the casts in RecordItem and InitializeViewModel, which
                // throw InvalidCastException for any other view model type.
                return typeof(RecordItemViewModel);
            }
        }

        /// <summary>
        /// Helper property to access the RecordItem view model
        /// </summary>
        /// <value>The record item view model.</value>
        public RecordItemViewModel RecordItem
        {
            // A plain cast of whatever view model is bound, so it yields null when none is bound;
            // Bind and every Execute method dereference it.
            get { return (RecordItemViewModel)ViewModelObject; }
        }

        /// <summary>
        /// Initializes the viewmodel properties, and set's the viewmodels
        /// values from the view
        /// </summary>
        /// <param name="model">Model.</param>
        protected override void InitializeViewModel(ViewModel model)
        {
            // The base initialization runs first, so the seven assignments below are applied after
            // it and leave the component's values in the model.
            base.InitializeViewModel (model);
            var vmodel = ((RecordItemViewModel)model);
			    vmodel.Time = this._Time;
			    vmodel.Praise = this._Praise;
			    vmodel.LevelName = this._LevelName;
			    vmodel.StageInfo = this._StageInfo;
			    vmodel.PlayFabID = this._PlayFabID;
			    vmodel.ShowIndex = this._ShowIndex;
			    vmodel.IsUsing = this._IsUsing;
        }



        /// <summary>
        /// Binds the commands, events, properties, and collections
        /// on the view model to this view.
        /// </summary>
        public override void Bind()
        {
            // The base bindings are set up before any of this view's own property bindings.
            base.Bind();
            
            // Each enabled toggle adds one subscription: with all five true the view holds five
            // property bindings, and with all false it adds none of its own.
            if (_BindPraise)
            {
                this.BindProperty(RecordItem.PraiseProperty, PraiseChanged,_PraiseOnlyWhenChanged);
            }
			
            if (_BindLevelName)
            {
                this.BindProperty(RecordItem.LevelNameProperty, LevelNameChanged,_LevelNameOnlyWhenChanged);
            }
			
            if (_BindTime)
            {
                this.BindProperty(RecordItem.TimeProperty, TimeChanged,_TimeOnlyWhenChanged);
            }
			
            if (_BindShowIndex)
            {
                this.BindProperty(RecordItem.ShowIndexProperty, ShowIndexChanged,_ShowIndexOnlyWhenChanged);
            }
			
            if (_BindIsUsing)
            {
                this.BindProperty(RecordItem.IsUsingProperty, IsUsingChanged,_IsUsingOnlyWhenChanged);
            }
            
        }
        
        #region Passive Event Handlers
            
        /// <summary>
        /// Empty hook that the binding made in Bind calls with the new Praise value; override it to
        /// react. The other Changed handlers below follow the same pattern for their own
        /// properties.
        /// </summary>
        public virtual void PraiseChanged( int  arg1)
        {
            
        }
            
        public virtual void LevelNameChanged( string  arg1)
        {
            
        }
            
        public virtual void TimeChanged( int  arg1)
        {
            
        }
            
        public virtual void ShowIndexChanged( int  arg1)
        {
            
        }
            
        public virtual void IsUsingChanged( bool  arg1)
        {
            
        }
        #endregion
		

        #region Command Invokers

        /// <summary>
        /// Creates a fresh command on each call, marks the bound view model as its sender and
        /// publishes it with OnNext on the view model's InitRecordItemCmd stream.
        /// </summary>
        public virtual void ExecuteInitRecordItemCmd()
        {
            var command = new InitRecordItemCmdCommand();
            command.Sender = RecordItem; 
            RecordItem.InitRecordItemCmd.OnNext(command);
        }

        /// <summary>
        /// Same pattern as ExecuteInitRecordItemCmd, but publishes to ClickRecordItemCmd.
        /// </summary>
        public virtual void ExecuteClickRecordItemCmd()
        {
            var command = new ClickRecordItemCmdCommand();
            command.Sender = RecordItem; 
            RecordItem.ClickRecordItemCmd.OnNext(command);
        }

        /// <summary>
        /// Overload for a command built by the caller: its Sender is overwritten with the bound
        /// view model before publishing, so any sender the caller set is replaced.
        /// </summary>
        public virtual void ExecuteInitRecordItemCmd(InitRecordItemCmdCommand command)
        {
            command.Sender = RecordItem;
            RecordItem.InitRecordItemCmd.OnNext(command);
        }

        /// <summary>
        /// Caller-built variant for ClickRecordItemCmd; as above, only Sender is changed before
        /// publishing.
        /// </summary>
        public virtual void ExecuteClickRecordItemCmd(ClickRecordItemCmdCommand command)
        {
            command.Sender = RecordItem;
            RecordItem.ClickRecordItemCmd.OnNext(command);
        }

		#endregion

    }    
    
}
