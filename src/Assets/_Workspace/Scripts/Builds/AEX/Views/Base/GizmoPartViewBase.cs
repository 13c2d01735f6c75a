/*
 * Gives a gizmo-part view its GizmoPartViewModel. During initialisation, it resolves the
 * inspector-assigned parent view into that view's GizmoViewModel, so the part's model refers to
 * its parent gizmo's model.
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



    public class GizmoPartViewBase : ViewBase
    {
    	[UFGroup("View Model Properties")]
    	[SerializeField]
    	[HideInInspector]
    	public ViewBase _ParentGizmo;
    	
    
    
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
    			return typeof(GizmoPartViewModel );
    		}
    	}
    	
    	public GizmoPartViewModel GizmoPart
    	{
    		get
    		{
    			return (GizmoPartViewModel)ViewModelObject;
    		}
    	}
    
    	protected override void InitializeViewModel(ViewModel model)
    	{
    	    base.InitializeViewModel(model);
    	    var typedModel = ((GizmoPartViewModel)model);
    	    // An unassigned parent view gives null. A parent whose fetched view model is not a
    	    // GizmoViewModel also gives null, through the as-cast rather than an exception.
    	    typedModel.ParentGizmo = this._ParentGizmo == null ? null : ViewService.FetchViewModel(this._ParentGizmo) as GizmoViewModel;
    	}
    
    	public override void Bind()
    	{
    		base.Bind();
    		
    		
    	}
    
    }
}
