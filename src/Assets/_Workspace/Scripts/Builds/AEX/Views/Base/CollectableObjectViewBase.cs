/*
 * Links a collectable's Unity view to its CollectableObjectViewModel. InitializeViewModel first
 * lets the StageElementView base apply its values, then copies the inspector's magnet flag onto
 * the model. Bind subscribes the empty virtual handlers to the PickUp and FeverTimeEffect commands
 * and to the MagnetByMainObject property, each only when its _Bind toggle is set. The Execute
 * methods send commands the other way: they stamp this view model as Sender and push the command
 * through the same command signal with OnNext. Subclasses override the handlers to react.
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



    public class CollectableObjectViewBase : StageElementView
    {
    	/// <summary>
    	/// Copied into the view model's MagnetByMainObject by InitializeViewModel.
    	/// </summary>
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _MagnetByMainObject;
    	
    	/// <summary>
    	/// Passed as the third argument of the MagnetByMainObject BindProperty call.
    	/// FormerlySerializedAs lets scene data saved under the lowercase-'only' name load into
    	/// this field.
    	/// </summary>
    	[SerializeField]
    	[UFGroup("MagnetByMainObject")]
    	[HideInInspector]
    	[FormerlySerializedAs("_MagnetByMainObjectonlyWhenChanged")]
    	protected  bool _MagnetByMainObjectOnlyWhenChanged;
    	
    	/// <summary>
    	/// When this is cleared, Bind skips the subscription, so PickUpExecuted is not wired to the
    	/// PickUp command.
    	/// </summary>
    	[UFToggleGroup("PickUp")]
    	[HideInInspector]
    	public bool _BindPickUp = true;
    	
    	[UFToggleGroup("FeverTimeEffect")]
    	[HideInInspector]
    	public bool _BindFeverTimeEffect = true;
    	
    	[HideInInspector]
    	[UFToggleGroup("MagnetByMainObject")]
    	public bool _BindMagnetByMainObject = true;
    	
    
    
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
    			return typeof(CollectableObjectViewModel );
    		}
    	}
    	
    	public CollectableObjectViewModel CollectableObject
    	{
    		get
    		{
    			// Casts the attached view model. It yields null when ViewModelObject is null and
    			// throws InvalidCastException when a view model of another type is attached.
    			return (CollectableObjectViewModel)ViewModelObject;
    		}
    	}
    
    	protected override void InitializeViewModel(ViewModel model)
    	{
    	    // The base call runs first, so the StageElement values are applied before this class
    	    // adds its own.
    	    base.InitializeViewModel(model);
    	    var typedModel = ((CollectableObjectViewModel)model);
    	    typedModel.MagnetByMainObject = this._MagnetByMainObject;
    	}
    
    	public override void Bind()
    	{
    		// The base bindings are made first. Each block below is skipped when its toggle is
    		// false.
    		base.Bind();
    		
    		if (_BindPickUp)
    		{
                this.BindCommandExecuted(CollectableObject.PickUp, PickUpExecuted);
            }
            
            if (_BindFeverTimeEffect)
    		{
                this.BindCommandExecuted(CollectableObject.FeverTimeEffect, FeverTimeEffectExecuted);
            }
            
            if (_BindMagnetByMainObject)
    		{
                 this.BindProperty(CollectableObject.MagnetByMainObjectProperty, MagnetByMainObjectChanged, this._MagnetByMainObjectOnlyWhenChanged);
            }
    	}
    
      
       public virtual void PickUpExecuted(PickUpCommand command)
    	{
    	
    	}
       
       public virtual void FeverTimeEffectExecuted(FeverTimeEffectCommand command)
    	{
    	
    	}
       
       public virtual void MagnetByMainObjectChanged(System.Boolean arg1)
    	{
    	
    	}
       
    
        /// <summary>
        /// Builds a fresh command with this view model as Sender and pushes it to every subscriber
        /// of PickUp.
        /// </summary>
        public virtual void ExecutePickUp()
    	{
    	     CollectableObject.PickUp.OnNext(new PickUpCommand(){ Sender = CollectableObject });
    	}
    
    	/// <summary>
    	/// Overwrites any Sender already on the passed command, so the command always goes out as
    	/// coming from this view model.
    	/// </summary>
    	public virtual void ExecutePickUp(PickUpCommand command)
    	{
    	     command.Sender = this.CollectableObject;
             CollectableObject.PickUp.OnNext(command);
    	}
        public virtual void ExecuteFeverTimeEffect(FeverTimeEffectCommand command)
    	{
    	     command.Sender = this.CollectableObject;
             CollectableObject.FeverTimeEffect.OnNext(command);
    	}
    
    	/// <summary>
    	/// Wraps a float argument. For example, ExecuteFeverTimeEffect(2.5f) sends a
    	/// FeverTimeEffectCommand with Argument 2.5 and this view model as Sender.
    	/// </summary>
    	public virtual void ExecuteFeverTimeEffect(System.Single arg)
    	{
    	     CollectableObject.FeverTimeEffect.OnNext(new FeverTimeEffectCommand(){ Sender = CollectableObject,Argument = arg });
    	}
    
    }
}
