/*
 * Base view for a WorldElementViewModel. Besides naming that type and exposing the model typed, it
 * defers everything to StageElementView.
 */
namespace RenleDor.AEX
{
    using System;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using UnityEngine;



    public class WorldElementViewBase : StageElementView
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
    			return typeof(WorldElementViewModel );
    		}
    	}
    	
    	public WorldElementViewModel WorldElement
    	{
    		get
    		{
    			// Throws InvalidCastException if the bound model is some other type; null passes
    			// through.
    			return (WorldElementViewModel)ViewModelObject;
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
