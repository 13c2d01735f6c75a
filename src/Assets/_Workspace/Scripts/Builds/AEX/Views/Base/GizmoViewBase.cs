/*
 * Gives a gizmo view, a StageElementView subclass, its GizmoViewModel. After the base
 * initialisation, it seeds that model from three inspector values: a GameDataEditor element-data
 * record, a level name and an index. It adds no bindings or commands of its own.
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
    using GameDataEditor;



    public class GizmoViewBase : StageElementView
    {
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public GDEElementPropertyData _EPD;
    	
    	[SerializeField]
    	[UFGroup("View Model Properties")]
    	[HideInInspector]
    	public string _LevelName;
    	
    	[HideInInspector]
    	[SerializeField]
    	[UFGroup("View Model Properties")]
    	public int _LSDIdx;
    	
    
    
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
    			return typeof(GizmoViewModel );
    		}
    	}
    	
    	/// <summary>
    	/// Null when no view model is attached; throws on a view model of another type.
    	/// </summary>
    	public GizmoViewModel Gizmo
    	{
    		get
    		{
    			return (GizmoViewModel)ViewModelObject;
    		}
    	}
    
    	protected override void InitializeViewModel(ViewModel model)
    	{
    	    // The base runs first, so the inherited stage-element values are set before the
    	    // gizmo-specific ones.
    	    base.InitializeViewModel(model);
    	    var typedModel = ((GizmoViewModel)model);
    	    typedModel.EPD = this._EPD;
    	    typedModel.LevelName = this._LevelName;
    	    typedModel.LSDIdx = this._LSDIdx;
    	}
    
    	public override void Bind()
    	{
    		base.Bind();
    		
    		
    	}
    
    }
}
