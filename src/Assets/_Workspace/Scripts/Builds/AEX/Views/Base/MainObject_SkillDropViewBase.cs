/*
 * Links the skill-drop variant of the main-object view to MainObject_SkillDropViewModel. After the
 * MainObjectView bindings, Bind subscribes PerformSkillExecuted to the PerformSkill command and
 * SkillStatusChanged to the SkillStatus state-machine property, each only when its toggle is on.
 * SkillStatusChanged checks the new state's type and forwards to OnSkillDropStatus_Standby or
 * OnSkillDropStatus_PrimarySpirit, the hooks that subclasses override. The Execute methods ask the
 * model to move between those two states by sending transition commands with this view model as
 * Sender.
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



    public class MainObject_SkillDropViewBase : MainObjectView
    {
    	
    	/// <summary>
    	/// Passed as the last argument of BindStateProperty. FormerlySerializedAs lets values
    	/// stored under the lowercase-'only' name load into this field.
    	/// </summary>
    	[SerializeField]
    	[UFGroup("SkillStatus")]
    	[HideInInspector]
    	[FormerlySerializedAs("_SkillStatusonlyWhenChanged")]
    	protected  bool _SkillStatusOnlyWhenChanged;
    	
    	[UFToggleGroup("PerformSkill")]
    	[HideInInspector]
    	public bool _BindPerformSkill = true;
    	
    	/// <summary>
    	/// Clearing this skips the SkillStatus binding, so state changes do not reach
    	/// SkillStatusChanged through Bind.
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
    			return typeof(MainObject_SkillDropViewModel );
    		}
    	}
    	
    	public MainObject_SkillDropViewModel MainObject_SkillDrop
    	{
    		get
    		{
    			return (MainObject_SkillDropViewModel)ViewModelObject;
    		}
    	}
    
    	/// <summary>
    	/// Only the inherited initialisation applies values; this class copies no inspector values
    	/// of its own.
    	/// </summary>
    	protected override void InitializeViewModel(ViewModel model)
    	{
    	    base.InitializeViewModel(model);
    	    var typedModel = ((MainObject_SkillDropViewModel)model);
    	}
    
    	public override void Bind()
    	{
    		base.Bind();
    		
    		if (_BindPerformSkill)
    		{
                this.BindCommandExecuted(MainObject_SkillDrop.PerformSkill, PerformSkillExecuted);
            }
            
            if (_BindSkillStatus)
    		{
                // Bound with State as the type argument, so the handler receives the base state
                // type and must test the concrete type itself.
                this.BindStateProperty<State>(MainObject_SkillDrop.SkillStatusProperty, SkillStatusChanged, this._SkillStatusOnlyWhenChanged);
            }
            
    	}
    
      
       public virtual void PerformSkillExecuted(PerformSkillCommand command)
    	{
    	
    	}
       
       /// <summary>
       /// Uses two separate type checks. A null state, or a state of neither type, runs no hook.
       /// </summary>
       public virtual void SkillStatusChanged(Invert.StateMachine.State arg1)
       {
           if (arg1 is SkillDropStatus_Standby)
           {
              OnSkillDropStatus_Standby();
           }
           if (arg1 is SkillDropStatus_PrimarySpirit)
           {
              OnSkillDropStatus_PrimarySpirit();
           }
       }
    
       public virtual void OnSkillDropStatus_Standby()
    	{
    	
    	}
    
    
    
       public virtual void OnSkillDropStatus_PrimarySpirit()
    	{
    	
    	}
    
    
        /// <summary>
        /// Pushes a new ToStandby transition command, with this view model as Sender, into the
        /// model's signal.
        /// </summary>
        public virtual void ExecuteMainObject_SkillDrop_ToStandby()
    	{
    	     MainObject_SkillDrop.MainObject_SkillDrop_ToStandby.OnNext(new MainObject_SkillDrop_ToStandbyCommand(){ Sender = MainObject_SkillDrop });
    	}
    
        public virtual void ExecuteMainObject_SkillDrop_ToPrimarySpirit()
    	{
    	     MainObject_SkillDrop.MainObject_SkillDrop_ToPrimarySpirit.OnNext(new MainObject_SkillDrop_ToPrimarySpiritCommand(){ Sender = MainObject_SkillDrop });
    	}
    
    	/// <summary>
    	/// The passed command's Sender is overwritten before sending.
    	/// </summary>
    	public virtual void ExecuteMainObject_SkillDrop_ToStandby(MainObject_SkillDrop_ToStandbyCommand command)
    	{
    	     command.Sender = this.MainObject_SkillDrop;
             MainObject_SkillDrop.MainObject_SkillDrop_ToStandby.OnNext(command);
    	}
    	public virtual void ExecuteMainObject_SkillDrop_ToPrimarySpirit(MainObject_SkillDrop_ToPrimarySpiritCommand command)
    	{
    	     command.Sender = this.MainObject_SkillDrop;
             MainObject_SkillDrop.MainObject_SkillDrop_ToPrimarySpirit.OnNext(command);
    	}
    
    }
}
