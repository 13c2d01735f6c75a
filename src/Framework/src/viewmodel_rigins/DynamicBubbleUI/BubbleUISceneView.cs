/*
 * Base Unity view for the bubble scene view model. InitializeViewModel seeds the view model from
 * the inspector-serialized fields. Bind then attaches virtual change handlers to each property and
 * to ChangeIconListCmd, each guarded by a _Bind toggle and an only-when-changed flag. The handlers
 * are empty here, so subclasses override them to react. The Execute methods push commands onto the
 * view model's signals with the view model as sender.
 */
using System;
using UnityEngine;

using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;

namespace RenleDor.AEX
{
public class BubbleUISceneViewBase : uFrame.MVVM.ViewBase
{
    /// <summary>
    /// These six serialized fields are the initial values InitializeViewModel copies into a new
    /// view model; they are hidden in the inspector but still saved.
    /// </summary>
    [SerializeField]
	[UFGroup("View Model Properties"), HideInInspector]
	public bool _IsActive;
	
	[SerializeField]
	[UFGroup("View Model Properties"), HideInInspector]
	public string _Describe;
	
	[SerializeField]
	[UFGroup("View Model Properties"), HideInInspector]
	public bool _HaveImage;
	
	[SerializeField]
	[UFGroup("View Model Properties"), HideInInspector]
	public BubbleUIType _BubbleUIType;
	
	[SerializeField]
	[UFGroup("View Model Properties"), HideInInspector]
	public bool _Ignore;
	
	[SerializeField]
	[UFGroup("View Model Properties"), HideInInspector]
	public string _PrefabName;
	
	/// <summary>
	/// Passed as the last argument of BindProperty for its property; FormerlySerializedAs keeps
	/// values saved under the older field name. The five fields below work the same way.
	/// </summary>
	[UnityEngine.Serialization.FormerlySerializedAs("_IsActiveonlyWhenChanged")]
	[SerializeField]
	[UFGroup("IsActive"), HideInInspector]
	protected bool _IsActiveOnlyWhenChanged;
	
	[UnityEngine.Serialization.FormerlySerializedAs("_DescribeonlyWhenChanged")]
	[SerializeField]
	[UFGroup("Describe"), HideInInspector]
	protected bool _DescribeOnlyWhenChanged;
	
	[UnityEngine.Serialization.FormerlySerializedAs("_HaveImageonlyWhenChanged")]
	[SerializeField]
	[UFGroup("HaveImage"), HideInInspector]
	protected bool _HaveImageOnlyWhenChanged;
	
	[UnityEngine.Serialization.FormerlySerializedAs("_BubbleUITypeonlyWhenChanged")]
	[SerializeField]
	[UFGroup("BubbleUIType"), HideInInspector]
	protected bool _BubbleUITypeOnlyWhenChanged;
	
	[UnityEngine.Serialization.FormerlySerializedAs("_IgnoreonlyWhenChanged")]
	[SerializeField]
	[UFGroup("Ignore"), HideInInspector]
	protected bool _IgnoreOnlyWhenChanged;
	
	[UnityEngine.Serialization.FormerlySerializedAs("_PrefabNameonlyWhenChanged")]
	[SerializeField]
	[UFGroup("PrefabName"), HideInInspector]
	protected bool _PrefabNameOnlyWhenChanged;

 	/// <summary>
 	/// Each _Bind flag decides in Bind whether that property or command gets a handler at all; with
 	/// one off, its Changed or Executed method is never called. No toggle or handler exists for
 	/// CloseBubbleCmd or OpenBubbleCmd.
 	/// </summary>
 	[UFToggleGroup("IsActive"), HideInInspector]
	public bool _BindIsActive = true;
	
	[UFToggleGroup("Describe"), HideInInspector]
	public bool _BindDescribe = true;
	
	[UFToggleGroup("HaveImage"), HideInInspector]
	public bool _BindHaveImage = true;
	
	[UFToggleGroup("BubbleUIType"), HideInInspector]
	public bool _BindBubbleUIType = true;
	
	[UFToggleGroup("Ignore"), HideInInspector]
	public bool _BindIgnore = true;
	
	[UFToggleGroup("PrefabName"), HideInInspector]
	public bool _BindPrefabName = true;
	
	[UFToggleGroup("ChangeIconListCmd"), HideInInspector]
	public bool _BindChangeIconListCmd = true;
	
	
    public override string DefaultIdentifier
    {
        get
        {
            return "BubbleUIScene";
        }
    }
    
    public override Type ViewModelType
    {
        get
        {
            return typeof(BubbleUISceneViewModel);
        }
    }
    
    /// <summary>
    /// Casts ViewModelObject, so it throws if the view holds a view model of another type.
    /// </summary>
    public BubbleUISceneViewModel BubbleUIScene
    {
        get
        {
            return (BubbleUISceneViewModel)ViewModelObject;
        }
    }
    
    /// <summary>
    /// base runs first; every seeded value then goes through the view model's property setters.
    /// </summary>
    protected override void InitializeViewModel(ViewModel model)
	{
		base.InitializeViewModel(model);
		BubbleUISceneViewModel vm = (BubbleUISceneViewModel)model;
		
		vm.IsActive = _IsActive;
		vm.Describe = _Describe;
		vm.HaveImage = _HaveImage;
		vm.BubbleUIType = _BubbleUIType;
		vm.Ignore = _Ignore;
		vm.PrefabName = _PrefabName;
		
	}
    
    public override void Bind()
    { 
        
		// Handlers are attached only after base.Bind, which sets up the view model these
		// properties are read from.
		base.Bind();
		if (_BindIsActive)
		{
			this.BindProperty<bool>(BubbleUIScene.IsActiveProperty, IsActiveChanged, _IsActiveOnlyWhenChanged);
		}
		
		if (_BindDescribe)
		{
			this.BindProperty<string>(BubbleUIScene.DescribeProperty, DescribeChanged, _DescribeOnlyWhenChanged);
		}
		
		if (_BindHaveImage)
		{
			this.BindProperty<bool>(BubbleUIScene.HaveImageProperty, HaveImageChanged, _HaveImageOnlyWhenChanged);
		}
		
		if (_BindBubbleUIType)
		{
			this.BindProperty<BubbleUIType>(BubbleUIScene.BubbleUITypeProperty, BubbleUITypeChanged, _BubbleUITypeOnlyWhenChanged);
		}
		
		if (_BindIgnore)
		{
			this.BindProperty<bool>(BubbleUIScene.IgnoreProperty, IgnoreChanged, _IgnoreOnlyWhenChanged);
		}
		
		if (_BindPrefabName)
		{
			this.BindProperty<string>(BubbleUIScene.PrefabNameProperty, PrefabNameChanged, _PrefabNameOnlyWhenChanged);
		}
		
		if (_BindChangeIconListCmd)
		{
			this.BindCommandExecuted<ChangeIconListCmdCommand>(BubbleUIScene.ChangeIconListCmd, ChangeIconListCmdExecuted);
		}
    }
    
    public virtual void IsActiveChanged(bool arg1) 
	{
	}
	
	public virtual void DescribeChanged(string arg1) 
	{
	}
	
	public virtual void HaveImageChanged(bool arg1) 
	{
	}
	
	public virtual void BubbleUITypeChanged(BubbleUIType arg1) 
	{
	}
	
	public virtual void IgnoreChanged(bool arg1) 
	{
	}
	
	public virtual void PrefabNameChanged(string arg1) 
	{
	}
	
	/// <summary>
	/// Fired each time BubbleUIService refills IconList; an override reads the new list from the
	/// view model.
	/// </summary>
	public virtual void ChangeIconListCmdExecuted(ChangeIconListCmdCommand command) 
	{
	}

    // -- Commands

	public virtual void ExecuteCloseBubbleCmd()
	{
		// The parameterless Execute methods build a fresh command with the view model as Sender.
		BubbleUIScene.CloseBubbleCmd.OnNext(new CloseBubbleCmdCommand() {Sender = BubbleUIScene});
	}
	
	public virtual void ExecuteOpenBubbleCmd()
	{
		BubbleUIScene.OpenBubbleCmd.OnNext(new OpenBubbleCmdCommand() {Sender = BubbleUIScene});
	}
	
	public virtual void ExecuteChangeIconListCmd()
	{
		BubbleUIScene.ChangeIconListCmd.OnNext(new ChangeIconListCmdCommand() {Sender = BubbleUIScene});
	}
	
	
	/// <summary>
	/// The overloads reuse the caller's command but always overwrite its Sender with this view's
	/// view model.
	/// </summary>
	public virtual void ExecuteCloseBubbleCmd(CloseBubbleCmdCommand command)
	{
		command.Sender = BubbleUIScene;
		BubbleUIScene.CloseBubbleCmd.OnNext(command);
	}
	
	public virtual void ExecuteOpenBubbleCmd(OpenBubbleCmdCommand command)
	{
		command.Sender = BubbleUIScene;
		BubbleUIScene.OpenBubbleCmd.OnNext(command);
	}
	
	public virtual void ExecuteChangeIconListCmd(ChangeIconListCmdCommand command)
	{
		command.Sender = BubbleUIScene;
		BubbleUIScene.ChangeIconListCmd.OnNext(command);
	}
	
	

    
}

}
