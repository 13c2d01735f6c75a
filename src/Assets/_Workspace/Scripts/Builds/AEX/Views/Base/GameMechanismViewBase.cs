/*
 * Connects a game-mechanism view to its GameMechanismViewModel. After the base initialisation,
 * InitializeViewModel copies five inspector values onto the model: an origin status, a skill type
 * and three integers. Bind adds nothing beyond the base bindings. The two ExecuteMechanism_Init
 * overloads send a Mechanism_Init command through OnNext, with this view model as Sender.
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



    public class GameMechanismViewBase : ViewBase
    {
    	[SerializeField]
    	[UFGroup("View Model Properties")]
    	[HideInInspector]
    	public MainObjectOriginStatus _MainObjectOriginStatus;
    	
    	[SerializeField]
    	[UFGroup("View Model Properties")]
    	[HideInInspector]
    	public MainObjectSkillType _MainObjectSkillType;
    	
    	[SerializeField]
    	[UFGroup("View Model Properties")]
    	[HideInInspector]
    	public int _PropA;
    	
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public int _PropB;
    	
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public int _PropC;
    	
    
    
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
    			return typeof(GameMechanismViewModel );
    		}
    	}
    	
    	public GameMechanismViewModel GameMechanism
    	{
    		get
    		{
    			// Throws InvalidCastException when the attached view model is not a
    			// GameMechanismViewModel, and gives null when none is set.
    			return (GameMechanismViewModel)ViewModelObject;
    		}
    	}
    
    	/// <summary>
    	/// Applies the inspector values as the model's starting values, in declaration order, after
    	/// the base initialisation.
    	/// </summary>
    	protected override void InitializeViewModel(ViewModel model)
    	{
    	    base.InitializeViewModel(model);
    	    var typedModel = ((GameMechanismViewModel)model);
    	    typedModel.MainObjectOriginStatus = this._MainObjectOriginStatus;
    	    typedModel.MainObjectSkillType = this._MainObjectSkillType;
    	    typedModel.PropA = this._PropA;
    	    typedModel.PropB = this._PropB;
    	    typedModel.PropC = this._PropC;
    	}
    
    	public override void Bind()
    	{
    		base.Bind();
    		
    		
    	}
    
    
        /// <summary>
        /// Creates the command itself, so callers need no command object of their own.
        /// </summary>
        public virtual void ExecuteMechanism_Init()
    	{
    	     GameMechanism.Mechanism_Init.OnNext(new Mechanism_InitCommand(){ Sender = GameMechanism });
    	}
    
    	/// <summary>
    	/// Whatever Sender the caller set is replaced with this view model before the command is
    	/// pushed.
    	/// </summary>
    	public virtual void ExecuteMechanism_Init(Mechanism_InitCommand command)
    	{
    	     command.Sender = this.GameMechanism;
             GameMechanism.Mechanism_Init.OnNext(command);
    	}
    
    }
}
