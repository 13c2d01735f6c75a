/*
 * Links the plain main-object skill view to MainObject_SkillNormalViewModel. After the
 * MainObjectView bindings, Bind connects PerformSkill command executions to the empty
 * PerformSkillExecuted when _BindPerformSkill is on. No other state, property or inspector value
 * is added.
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



    public class MainObject_SkillNormalViewBase : MainObjectView
    {
    	[HideInInspector]
    	[UFToggleGroup("PerformSkill")]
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
    			return typeof(MainObject_SkillNormalViewModel );
    		}
    	}
    	
    	public MainObject_SkillNormalViewModel MainObject_SkillNormal
    	{
    		get
    		{
    			// Casts the attached view model: null if none is attached, and
    			// InvalidCastException if it is not this type.
    			return (MainObject_SkillNormalViewModel)ViewModelObject;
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
                this.BindCommandExecuted(MainObject_SkillNormal.PerformSkill, PerformSkillExecuted);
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
