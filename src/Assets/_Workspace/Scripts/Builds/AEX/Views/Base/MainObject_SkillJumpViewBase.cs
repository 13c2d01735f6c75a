/*
 * Links the jump variant of the main-object view to MainObject_SkillJumpViewModel. After the
 * MainObjectView bindings, it subscribes the empty, overridable PerformSkillExecuted to the
 * PerformSkill command unless _BindPerformSkill is cleared. It seeds no inspector values of its
 * own.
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
    using UnityEngine.UI;



    public class MainObject_SkillJumpViewBase : MainObjectView
    {
    	[UFToggleGroup("PerformSkill")]
    	[HideInInspector]
    	public bool _BindPerformSkill = true;
    	
    
    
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
    			return typeof(MainObject_SkillJumpViewModel );
    		}
    	}
    	
    	public MainObject_SkillJumpViewModel MainObject_SkillJump
    	{
    		get
    		{
    			// Null while no view model is attached; a view model of another type makes the
    			// cast throw.
    			return (MainObject_SkillJumpViewModel)ViewModelObject;
    		}
    	}
    
    	protected override void InitializeViewModel(ViewModel model)
    	{
    	    base.InitializeViewModel(model);
    	}
    
    	public override void Bind()
    	{
    		base.Bind();
    		
    		if (_BindPerformSkill)
    		{
                this.BindCommandExecuted(MainObject_SkillJump.PerformSkill, PerformSkillExecuted);
            }
            
    	}
    
      
       /// <summary>
       /// Empty here; subclasses override it to respond to each PerformSkill execution.
       /// </summary>
       public virtual void PerformSkillExecuted(PerformSkillCommand command)
    	{
    	
    	}
       
    }
}
