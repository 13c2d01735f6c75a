/*
 * Links the move-forward variant of the main-object view to MainObject_SkillMoveForwardViewModel.
 * Bind adds two optional subscriptions on top of the MainObjectView bindings. PerformSkill command
 * executions go to PerformSkillExecuted, and SkillStatus state changes go to SkillStatusChanged,
 * which maps the StandBy and PrimarySpirit states onto two empty hooks for subclasses. The four
 * Execute methods send the matching transition commands, with or without a command object made by
 * the caller, and each is stamped with this view model as Sender.
 */
namespace RenleDor.AEX
{
    using System;
    using uFrame.Attributes;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.Serialization;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.Serialization;
    using UnityEngine.UI;
    using Invert.StateMachine;



    public class MainObject_SkillMoveForwardViewBase : MainObjectView
    {
    	
    	/// <summary>
    	/// Used as the last argument of the BindStateProperty call. It is false unless serialized
    	/// data sets it, and data stored under the lowercase-'only' name is also accepted.
    	/// </summary>
    	[SerializeField]
    	[HideInInspector]
    	[FormerlySerializedAs("_SkillStatusonlyWhenChanged")]
    	[UFGroup("SkillStatus")]
    	protected  bool _SkillStatusOnlyWhenChanged;
    	
    	[HideInInspector]
    	[UFToggleGroup("PerformSkill")]
    	public bool _BindPerformSkill = true;
    	
    	/// <summary>
    	/// Clearing this skips the SkillStatus binding, so state changes no longer reach
    	/// SkillStatusChanged through it.
    	/// </summary>
    	[UFToggleGroup("SkillStatus")]
    	[HideInInspector]
    	public bool _BindSkillStatus = true;
    	
    
    
    	public override string DefaultIdentifier
    	{
    		get
    		{
                return base.DefaultIdentifier;
    		}
    	}
    	public override System.Type ViewModelType
    	{
    		get
    		{
    			return typeof(MainObject_SkillMoveForwardViewModel );
    		}
    	}
    	
    	public MainObject_SkillMoveForwardViewModel MainObject_SkillMoveForward
    	{
    		get
    		{
    			return (MainObject_SkillMoveForwardViewModel)ViewModelObject;
    		}
    	}
    
    	/// <summary>
    	/// Only the inherited values are applied; nothing specific to this variant is copied.
    	/// </summary>
    	protected override void InitializeViewModel(ViewModel model)
    	{
    	    base.InitializeViewModel(model);
    	    var typedModel = ((MainObject_SkillMoveForwardViewModel)model);
    	}
    
    	public override void Bind()
    	{
    		base.Bind();
    		
    		if (_BindPerformSkill)
    		{
                this.BindCommandExecuted(MainObject_SkillMoveForward.PerformSkill, PerformSkillExecuted);
            }
            
            if (_BindSkillStatus)
    		{
                this.BindStateProperty<State>(MainObject_SkillMoveForward.SkillStatusProperty, SkillStatusChanged, this._SkillStatusOnlyWhenChanged);
            }
            
    	}
    
      
       public virtual void PerformSkillExecuted(PerformSkillCommand command)
    	{
    	
    	}
       
       /// <summary>
       /// Maps the state object to a hook by runtime type. A SkillMoveForwardStatus_StandBy
       /// instance calls OnSkillMoveForwardStatus_StandBy, and a PrimarySpirit instance calls the
       /// other hook. A null state, or any other state, calls neither.
       /// </summary>
       public virtual void SkillStatusChanged(Invert.StateMachine.State arg1)
       {
           if (arg1 is SkillMoveForwardStatus_StandBy)
           {
              OnSkillMoveForwardStatus_StandBy();
           }
           if (arg1 is SkillMoveForwardStatus_PrimarySpirit)
           {
              OnSkillMoveForwardStatus_PrimarySpirit();
           }
       }
    
       public virtual void OnSkillMoveForwardStatus_StandBy()
    	{
    	
    	}
    
    
    
       public virtual void OnSkillMoveForwardStatus_PrimarySpirit()
    	{
    	
    	}
    
    
        /// <summary>
        /// Builds a fresh ToStandBy command, with this view model as Sender, for callers that have
        /// no command object.
        /// </summary>
        public virtual void ExecuteMainObject_SkillMoveForward_ToStandBy()
    	{
    	     MainObject_SkillMoveForward.MainObject_SkillMoveForward_ToStandBy.OnNext(new MainObject_SkillMoveForward_ToStandByCommand(){ Sender = MainObject_SkillMoveForward });
    	}
    
        public virtual void ExecuteMainObject_SkillMoveForward_ToPrimarySpirit()
    	{
    	     MainObject_SkillMoveForward.MainObject_SkillMoveForward_ToPrimarySpirit.OnNext(new MainObject_SkillMoveForward_ToPrimarySpiritCommand(){ Sender = MainObject_SkillMoveForward });
    	}
    
    	/// <summary>
    	/// Any Sender the caller set is overwritten with this view model before the command is
    	/// pushed.
    	/// </summary>
    	public virtual void ExecuteMainObject_SkillMoveForward_ToStandBy(MainObject_SkillMoveForward_ToStandByCommand command)
    	{
    	     command.Sender = this.MainObject_SkillMoveForward;
             MainObject_SkillMoveForward.MainObject_SkillMoveForward_ToStandBy.OnNext(command);
    	}
    	public virtual void ExecuteMainObject_SkillMoveForward_ToPrimarySpirit(MainObject_SkillMoveForward_ToPrimarySpiritCommand command)
    	{
    	     command.Sender = this.MainObject_SkillMoveForward;
             MainObject_SkillMoveForward.MainObject_SkillMoveForward_ToPrimarySpirit.OnNext(command);
    	}
    
    }
}
