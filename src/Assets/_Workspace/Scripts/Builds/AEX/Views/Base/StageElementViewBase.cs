/*
 * Base view tied to StageElementViewModel. InitializeViewModel runs the base view's
 * initialisation, then copies eleven boolean inspector flags one to one onto the model properties
 * of the same names. Bind adds no subscriptions. The two ExecuteMark4Recording overloads push a
 * Mark4Recording command through the model's signal, with this view model as Sender.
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
    using Invert.StateMachine;



    public class StageElementViewBase : ViewBase
    {
    	/// <summary>
    	/// Each flag is false unless it is set in the inspector or in serialized scene data.
    	/// </summary>
    	[HideInInspector]
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	public bool _CanBreak;
    	
    	[HideInInspector]
    	[SerializeField]
    	[UFGroup("View Model Properties")]
    	public bool _CanCheckEdge;
    	
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _CanBlockCreation;
    	
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _CanAutoCreate;
    	
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _CanCheckOuterEdge;
    	
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _CanPauseCreation;
    	
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _IgnoreMagnify;
    	
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _IsStar;
    	
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _IsStone;
    	
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _IsBlackHole;
    	
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public bool _IsPathObject;
    	
    
    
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
    			return typeof(StageElementViewModel );
    		}
    	}
    	
    	public StageElementViewModel StageElement
    	{
    		get
    		{
    			// Null when no view model is attached; a view model of another type makes the cast
    			// throw.
    			return (StageElementViewModel)ViewModelObject;
    		}
    	}
    
    	/// <summary>
    	/// A plain copy. For example, ticking only _IsStone and _CanBreak in the inspector gives a
    	/// model with IsStone and CanBreak true and the other nine flags false.
    	/// </summary>
    	protected override void InitializeViewModel(ViewModel model)
    	{
    	    base.InitializeViewModel(model);
    	    var typedModel = ((StageElementViewModel)model);
    	    typedModel.CanBreak = this._CanBreak;
    	    typedModel.CanCheckEdge = this._CanCheckEdge;
    	    typedModel.CanBlockCreation = this._CanBlockCreation;
    	    typedModel.CanAutoCreate = this._CanAutoCreate;
    	    typedModel.CanCheckOuterEdge = this._CanCheckOuterEdge;
    	    typedModel.CanPauseCreation = this._CanPauseCreation;
    	    typedModel.IgnoreMagnify = this._IgnoreMagnify;
    	    typedModel.IsStar = this._IsStar;
    	    typedModel.IsStone = this._IsStone;
    	    typedModel.IsBlackHole = this._IsBlackHole;
    	    typedModel.IsPathObject = this._IsPathObject;
    	}
    
    	public override void Bind()
    	{
    		base.Bind();
    		
    		
    	}
    
    
        /// <summary>
        /// Sends a new Mark4Recording command, with this view model as Sender, to the subscribers
        /// of the model's signal.
        /// </summary>
        public virtual void ExecuteMark4Recording()
    	{
    	     StageElement.Mark4Recording.OnNext(new Mark4RecordingCommand(){ Sender = StageElement });
    	}
    
    	/// <summary>
    	/// The caller's command keeps its other contents, but its Sender becomes this view model.
    	/// </summary>
    	public virtual void ExecuteMark4Recording(Mark4RecordingCommand command)
    	{
    	     command.Sender = this.StageElement;
             StageElement.Mark4Recording.OnNext(command);
    	}
    
    }
}
