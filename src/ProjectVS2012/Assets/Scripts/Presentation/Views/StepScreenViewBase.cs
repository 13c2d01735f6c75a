/*
 * Ties a step-purchase screen to its StepScreenViewModel under uFrame MVVM. Seven values stored on
 * the component (three step counts, three GD values and a position) seed the view model in
 * InitializeViewModel, after the base initialization has run. Bind then subscribes to each of
 * those properties behind its own toggle and change flag. It also listens for
 * BuyStepSuccessCallBackCmd executing and forwards it to an empty virtual hook. The Execute
 * methods publish StepToGameHud, BuyStepCmd and BuyStepSuccessCallBackCmd commands into the view
 * model with the bound view model stamped as sender; BuyStepCmd can also carry an int argument.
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
    /// <summary>
    /// Derives from MenuCommonScreenView, whose Bind and InitializeViewModel are called first by
    /// the overrides in this class.
    /// </summary>
    public class StepScreenViewBase : MenuCommonScreenView
    {
        
        #region View Model Properties

        /// <summary>
        /// Seed value that InitializeViewModel copies into the view model once; this class does not
        /// read it again after that.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _StepCount1;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _StepCount2;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _StepCount3;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _StepGD1;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _StepGD2;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public int _StepGD3;
        /// <summary>
        /// Vector3 is a struct, so the view model receives a copy of this value, and later edits to
        /// this field do not reach the model.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public Vector3 _Position;

        #region StepCount1
        /// <summary>
        /// Third argument of the StepCount1 BindProperty call in Bind; each OnlyWhenChanged field
        /// below does the same for its own property, and FormerlySerializedAs keeps data saved
        /// under the older lower-case name.
        /// </summary>
        [UFGroup("StepCount1")]
        [FormerlySerializedAs("_StepCount1onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _StepCount1OnlyWhenChanged = false;
        #endregion
		
        #region StepCount2
        [UFGroup("StepCount2")]
        [FormerlySerializedAs("_StepCount2onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _StepCount2OnlyWhenChanged = false;
        #endregion
		
        #region StepCount3
        [UFGroup("StepCount3")]
        [FormerlySerializedAs("_StepCount3onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _StepCount3OnlyWhenChanged = false;
        #endregion
		
        #region StepGD1
        [UFGroup("StepGD1")]
        [FormerlySerializedAs("_StepGD1onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _StepGD1OnlyWhenChanged = false;
        #endregion
		
        #region StepGD2
        [UFGroup("StepGD2")]
        [FormerlySerializedAs("_StepGD2onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _StepGD2OnlyWhenChanged = false;
        #endregion
		
        #region StepGD3
        [UFGroup("StepGD3")]
        [FormerlySerializedAs("_StepGD3onlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _StepGD3OnlyWhenChanged = false;
        #endregion
		
        #region Position
        [UFGroup("Position")]
        [FormerlySerializedAs("_PositiononlyWhenChanged")]
        [HideInInspector]
        [SerializeField]
        protected bool _PositionOnlyWhenChanged = false;
        #endregion
		
		#endregion
        #region Toggles

        #region StepCount1
        /// <summary>
        /// Turning this off drops the StepCount1 subscription in Bind, so that property never calls
        /// StepCount1Changed; each _Bind toggle below gates its own binding.
        /// </summary>
        [UFToggleGroup("StepCount1")]
        [HideInInspector]
        public bool _BindStepCount1 = true;
        #endregion
		
        #region StepCount2
        [UFToggleGroup("StepCount2")]
        [HideInInspector]
        public bool _BindStepCount2 = true;
        #endregion
		
        #region StepCount3
        [UFToggleGroup("StepCount3")]
        [HideInInspector]
        public bool _BindStepCount3 = true;
        #endregion
		
        #region StepGD1
        [UFToggleGroup("StepGD1")]
        [HideInInspector]
        public bool _BindStepGD1 = true;
        #endregion
		
        #region StepGD2
        [UFToggleGroup("StepGD2")]
        [HideInInspector]
        public bool _BindStepGD2 = true;
        #endregion
		
        #region StepGD3
        [UFToggleGroup("StepGD3")]
        [HideInInspector]
        public bool _BindStepGD3 = true;
        #endregion
		
        #region Position
        [UFToggleGroup("Position")]
        [HideInInspector]
        public bool _BindPosition = true;
        #endregion
		
        #region BuyStepSuccessCallBackCmd
        /// <summary>
        /// Unlike the other toggles, this one gates a command binding rather than a property
        /// binding. StepToGameHud and BuyStepCmd have no toggle and no executed hook in this class.
        /// </summary>
        [UFToggleGroup("BuyStepSuccessCallBackCmd")]
        [HideInInspector]
        public bool _BindBuyStepSuccessCallBackCmd = true;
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
                // Has to agree with the casts in StepScreen and InitializeViewModel, which throw
                // InvalidCastException for any other view model type.
                return typeof(StepScreenViewModel);
            }
        }

        /// <summary>
        /// Helper property to access the StepScreen view model
        /// </summary>
        /// <value>The step screen view model.</value>
        public StepScreenViewModel StepScreen
        {
            // Cast of the currently bound view model, which is null when none is bound; Bind and
            // every Execute method dereference it.
            get { return (StepScreenViewModel)ViewModelObject; }
        }

        /// <summary>
        /// Initializes the viewmodel properties, and set's the viewmodels
        /// values from the view
        /// </summary>
        /// <param name="model">Model.</param>
        protected override void InitializeViewModel(ViewModel model)
        {
            // The base initialization runs first, so these seven assignments are applied after it.
            base.InitializeViewModel (model);
            var vmodel = ((StepScreenViewModel)model);
			    vmodel.StepCount1 = this._StepCount1;
			    vmodel.StepCount2 = this._StepCount2;
			    vmodel.StepCount3 = this._StepCount3;
			    vmodel.StepGD1 = this._StepGD1;
			    vmodel.StepGD2 = this._StepGD2;
			    vmodel.StepGD3 = this._StepGD3;
			    vmodel.Position = this._Position;
        }



        /// <summary>
        /// Binds the commands, events, properties, and collections
        /// on the view model to this view.
        /// </summary>
        public override void Bind()
        {
            // The base bindings come first, then this view's own bindings in the order written
            // below.
            base.Bind();
            
            if (_BindStepCount1)
            {
                this.BindProperty(StepScreen.StepCount1Property, StepCount1Changed,_StepCount1OnlyWhenChanged);
            }
			
            if (_BindStepCount2)
            {
                this.BindProperty(StepScreen.StepCount2Property, StepCount2Changed,_StepCount2OnlyWhenChanged);
            }
			
            if (_BindStepCount3)
            {
                this.BindProperty(StepScreen.StepCount3Property, StepCount3Changed,_StepCount3OnlyWhenChanged);
            }
			
            if (_BindStepGD1)
            {
                this.BindProperty(StepScreen.StepGD1Property, StepGD1Changed,_StepGD1OnlyWhenChanged);
            }
			
            // StepGD3 is bound before StepGD2, so bind-time work for these two runs in that order
            // rather than in field order.
            if (_BindStepGD3)
            {
                this.BindProperty(StepScreen.StepGD3Property, StepGD3Changed,_StepGD3OnlyWhenChanged);
            }
			
            if (_BindStepGD2)
            {
                this.BindProperty(StepScreen.StepGD2Property, StepGD2Changed,_StepGD2OnlyWhenChanged);
            }
			
            if (_BindPosition)
            {
                this.BindProperty(StepScreen.PositionProperty, PositionChanged,_PositionOnlyWhenChanged);
            }
			
            if (_BindBuyStepSuccessCallBackCmd)
            {
                // Registers BuyStepSuccessCallBackCmdExecuted to run when that command executes,
                // instead of watching a property value.
                this.BindCommandExecuted(StepScreen.BuyStepSuccessCallBackCmd, BuyStepSuccessCallBackCmdExecuted);
            }
            
        }
        
        #region Passive Event Handlers
            
        /// <summary>
        /// Empty hook that receives the new StepCount1 value from its binding; the handlers down to
        /// PositionChanged do the same for their own properties. Override them to react.
        /// </summary>
        public virtual void StepCount1Changed( int  arg1)
        {
            
        }
            
        public virtual void StepCount2Changed( int  arg1)
        {
            
        }
            
        public virtual void StepCount3Changed( int  arg1)
        {
            
        }
            
        public virtual void StepGD1Changed( int  arg1)
        {
            
        }
            
        public virtual void StepGD2Changed( int  arg1)
        {
            
        }
            
        public virtual void StepGD3Changed( int  arg1)
        {
            
        }
            
        public virtual void PositionChanged( Vector3  arg1)
        {
            
        }
        
        /// <summary>
        /// Receives the executed command object from the BindCommandExecuted subscription; it is
        /// empty here, so override it to react.
        /// </summary>
        public virtual void BuyStepSuccessCallBackCmdExecuted(BuyStepSuccessCallBackCmdCommand command)
        {
        }
        #endregion
		

        #region Command Invokers

        /// <summary>
        /// Builds a new StepToGameHud command with the bound view model as sender and publishes it
        /// with OnNext on the view model's stream.
        /// </summary>
        public virtual void ExecuteStepToGameHud()
        {
            var command = new StepToGameHudCommand();
            command.Sender = StepScreen; 
            StepScreen.StepToGameHud.OnNext(command);
        }

        /// <summary>
        /// Same pattern for BuyStepSuccessCallBackCmd: a fresh command with the bound view model as
        /// sender.
        /// </summary>
        public virtual void ExecuteBuyStepSuccessCallBackCmd()
        {
            var command = new BuyStepSuccessCallBackCmdCommand();
            command.Sender = StepScreen; 
            StepScreen.BuyStepSuccessCallBackCmd.OnNext(command);
        }

        /// <summary>
        /// Caller-built variant: the command's Sender is replaced with the bound view model before
        /// publishing.
        /// </summary>
        public virtual void ExecuteStepToGameHud(StepToGameHudCommand command)
        {
            command.Sender = StepScreen;
            StepScreen.StepToGameHud.OnNext(command);
        }

        /// <summary>
        /// Takes a prepared BuyStepCmdCommand; its Argument stays as the caller set it, and only
        /// Sender is overwritten.
        /// </summary>
        public virtual void ExecuteBuyStepCmd(BuyStepCmdCommand command)
        {
            command.Sender = StepScreen;
            StepScreen.BuyStepCmd.OnNext(command);
        }

        public virtual void ExecuteBuyStepSuccessCallBackCmd(BuyStepSuccessCallBackCmdCommand command)
        {
            command.Sender = StepScreen;
            StepScreen.BuyStepSuccessCallBackCmd.OnNext(command);
        }

        /// <summary>
        /// The int overload wraps the number in a new command. For example, ExecuteBuyStepCmd(2)
        /// publishes a BuyStepCmdCommand whose Argument is 2 and whose Sender is the bound view
        /// model.
        /// </summary>
        public virtual void ExecuteBuyStepCmd(int  arg)
        {
            var command = new BuyStepCmdCommand();
            command.Sender = StepScreen;
            command.Argument = arg;
            StepScreen.BuyStepCmd.OnNext(command);
        }

		#endregion

    }    
    
}
