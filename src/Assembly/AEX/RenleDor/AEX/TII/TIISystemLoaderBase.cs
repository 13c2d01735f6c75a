//-------------------------------------
// this class is generated automatically
//-------------------------------------
using RenleDor.AEX;
using uFrame.Attributes;
using UnityEngine;
using Invert.StateMachine;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using DG.Tweening;

namespace RenleDor.AEX
{
	/// <summary>
	/// System loader for TII; its Load registers the view model managers, both controllers and the
	/// shared TIIRoot instance with the container.
	/// </summary>
	public class TIISystemLoaderBase : SystemLoader
	{
		
		private TIIRootViewModel _TIIRoot;
		
		private TIIRootController _TIIRootController;
		
		private TIINicknamePanelController _TIINicknamePanelController;
		
		/// <summary>
		/// Created on first read through CreateViewModel with the id "TIIRoot"; the setter discards
		/// any assigned value, so an injection under that name leaves the lazily made instance in
		/// place.
		/// </summary>
		[Inject("TIIRoot")]
		public virtual TIIRootViewModel TIIRoot 
		{ 
			get 
			{
				if (_TIIRoot == null) 
				{
					_TIIRoot = this.CreateViewModel<TIIRootViewModel>("TIIRoot");
				}
				return _TIIRoot;
			}
			set 
			{
			}
		}
		
		/// <summary>
		/// Built by the container on first read if nothing was injected; unlike TIIRoot, this
		/// setter keeps any value assigned to it.
		/// </summary>
		[Inject()]
		public virtual TIIRootController TIIRootController 
		{ 
			get 
			{
				if (_TIIRootController == null) 
				{
					_TIIRootController = (TIIRootController)Container.CreateInstance(typeof(TIIRootController));
				}
				return _TIIRootController;
			}
			set 
			{
				_TIIRootController = value;
			}
		}
		
		[Inject()]
		public virtual TIINicknamePanelController TIINicknamePanelController 
		{ 
			get 
			{
				if (_TIINicknamePanelController == null) 
				{
					_TIINicknamePanelController = (TIINicknamePanelController)Container.CreateInstance(typeof(TIINicknamePanelController));
				}
				return _TIINicknamePanelController;
			}
			set 
			{
				_TIINicknamePanelController = value;
			}
		}
		
		/// <summary>
		/// Reading the two controller getters and the TIIRoot getter here creates those objects if
		/// they are still null, so Load also instantiates anything that was not injected
		/// beforehand; TIIRoot is fetched last, after its manager has been registered.
		/// </summary>
		public override void Load()
		{
			Container.RegisterViewModelManager<TIIRootViewModel>(new ViewModelManager<TIIRootViewModel>());
			Container.RegisterController<TIIRootController>(this.TIIRootController);
			Container.RegisterViewModelManager<TIINicknamePanelViewModel>(new ViewModelManager<TIINicknamePanelViewModel>());
			Container.RegisterController<TIINicknamePanelController>(this.TIINicknamePanelController);
			Container.RegisterViewModel<TIIRootViewModel>(this.TIIRoot, "TIIRoot");
		}
	}
}
