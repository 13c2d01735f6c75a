/*
 * Connects a trail view to TrailObjectViewModel. InitializeViewModel seeds the model's Position,
 * DirectionVector and Emit from inspector values. Bind then subscribes empty handlers to changes
 * of those three properties and to TrailMark4Recording command executions, each behind its own
 * _Bind toggle. Each property binding passes its own OnlyWhenChanged flag to BindProperty.
 * Subclasses override the handlers, and ExecuteTrailMark4Recording sends the command back through
 * the model with this view model as Sender.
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



    public class TrailObjectViewBase : ViewBase
    {
    	/// <summary>
    	/// Vector3 is a struct, so InitializeViewModel hands the model a copy; editing this field
    	/// afterwards does not change the model's value.
    	/// </summary>
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public Vector3 _Position;
    	
    	[UFGroup("View Model Properties")]
    	[HideInInspector]
    	[SerializeField]
    	public Vector3 _DirectionVector;
    	
    	[UFGroup("View Model Properties")]
    	[HideInInspector]
    	[SerializeField]
    	public bool _Emit;
    	
    	/// <summary>
    	/// Each OnlyWhenChanged field feeds the third argument of its property's BindProperty call.
    	/// The FormerlySerializedAs names let values stored under the lowercase-'only' spelling
    	/// load.
    	/// </summary>
    	[SerializeField]
    	[UFGroup("DirectionVector")]
    	[FormerlySerializedAs("_DirectionVectoronlyWhenChanged")]
    	[HideInInspector]
    	protected  bool _DirectionVectorOnlyWhenChanged;
    	
    	[FormerlySerializedAs("_PositiononlyWhenChanged")]
    	[HideInInspector]
    	[SerializeField]
    	[UFGroup("Position")]
    	protected  bool _PositionOnlyWhenChanged;
    	
    	[FormerlySerializedAs("_EmitonlyWhenChanged")]
    	[HideInInspector]
    	[SerializeField]
    	[UFGroup("Emit")]
    	protected  bool _EmitOnlyWhenChanged;
    	
    	[UFToggleGroup("DirectionVector")]
    	[HideInInspector]
    	public bool _BindDirectionVector = true;
    	
    	[HideInInspector]
    	[UFToggleGroup("Position")]
    	public bool _BindPosition = true;
    	
    	/// <summary>
    	/// Toggles only the command subscription; ExecuteTrailMark4Recording still sends commands
    	/// when this is false.
    	/// </summary>
    	[UFToggleGroup("TrailMark4Recording")]
    	[HideInInspector]
    	public bool _BindTrailMark4Recording = true;
    	
    	[HideInInspector]
    	[UFToggleGroup("Emit")]
    	public bool _BindEmit = true;
    	
    
    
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
    			return typeof(TrailObjectViewModel );
    		}
    	}
    	
    	public TrailObjectViewModel TrailObject
    	{
    		get
    		{
    			return (TrailObjectViewModel)ViewModelObject;
    		}
    	}
    
    	protected override void InitializeViewModel(ViewModel model)
    	{
    	    base.InitializeViewModel(model);
    	    // Assigns the three inspector values in declaration order after the base
    	    // initialisation.
    	    var typedModel = ((TrailObjectViewModel)model);
    	    typedModel.Position = this._Position;
    	    typedModel.DirectionVector = this._DirectionVector;
    	    typedModel.Emit = this._Emit;
    	}
    
    	public override void Bind()
    	{
    		base.Bind();
    		
    		// Each block checks only its own toggle, so any of the four subscriptions can be
    		// switched off independently of the others.
    		if (_BindDirectionVector)
    		{
                 this.BindProperty(TrailObject.DirectionVectorProperty, DirectionVectorChanged, this._DirectionVectorOnlyWhenChanged);
            }
            
            if (_BindPosition)
    		{
                 this.BindProperty(TrailObject.PositionProperty, PositionChanged, this._PositionOnlyWhenChanged);
            }
            
            if (_BindTrailMark4Recording)
    		{
                this.BindCommandExecuted(TrailObject.TrailMark4Recording, TrailMark4RecordingExecuted);
            }
            
            if (_BindEmit)
    		{
                 this.BindProperty(TrailObject.EmitProperty, EmitChanged, this._EmitOnlyWhenChanged);
            }
            
    	}
    
      
       /// <summary>
       /// Receives the new DirectionVector value; empty here, for subclasses to override.
       /// </summary>
       public virtual void DirectionVectorChanged(UnityEngine.Vector3 arg1)
    	{
    	
    	}
       
       
       public virtual void PositionChanged(UnityEngine.Vector3 arg1)
    	{
    	
    	}
       
       
       /// <summary>
       /// Runs for each TrailMark4Recording execution while the command binding is on.
       /// </summary>
       public virtual void TrailMark4RecordingExecuted(TrailMark4RecordingCommand command)
    	{
    	
    	}
       
       
       public virtual void EmitChanged(System.Boolean arg1)
    	{
    	
    	}
       
    
        /// <summary>
        /// Builds the command itself, with this view model as Sender, for callers without a command
        /// object.
        /// </summary>
        public virtual void ExecuteTrailMark4Recording()
    	{
    	     TrailObject.TrailMark4Recording.OnNext(new TrailMark4RecordingCommand(){ Sender = TrailObject });
    	}
    
    	public virtual void ExecuteTrailMark4Recording(TrailMark4RecordingCommand command)
    	{
    	     // Overwrites whatever Sender the caller set before the command is pushed to
    	     // subscribers.
    	     command.Sender = this.TrailObject;
             TrailObject.TrailMark4Recording.OnNext(command);
    	}
    
    }
}
