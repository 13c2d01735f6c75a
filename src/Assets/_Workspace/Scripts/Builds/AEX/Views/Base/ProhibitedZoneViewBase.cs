/*
 * Base view bound to a ProhibitedZoneViewModel. Apart from naming that model type, its overrides
 * only defer to StageElementView.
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



    public class ProhibitedZoneViewBase : StageElementView
    {
    
    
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
    			return typeof(ProhibitedZoneViewModel );
    		}
    	}
    	
    	public ProhibitedZoneViewModel ProhibitedZone
    	{
    		get
    		{
    			// An explicit cast: a bound model of another type throws InvalidCastException,
    			// while no model gives null.
    			return (ProhibitedZoneViewModel)ViewModelObject;
    		}
    	}
    
    	protected override void InitializeViewModel(ViewModel model)
    	{
    	    base.InitializeViewModel(model);
    	}
    
    	public override void Bind()
    	{
    		base.Bind();
    		
    		
    	}
    
    }
}
