//-------------------------------------
// this class is generated automatically
//-------------------------------------
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX
{
	/// <summary>
	/// Registers the tutorial's view model managers and controllers in the container, then
	/// registers the shared TutorialRoot instance.
	/// </summary>
	public class TutorialSystemLoaderBase : SystemLoader
	{
		
		private TutorialRootViewModel _TutorialRoot;
		
		private TutorialRootController _TutorialRootController;
		
		private ModeChooseWindowController _ModeChooseWindowController;
		
		[Inject("TutorialRoot")]
		public virtual TutorialRootViewModel TutorialRoot 
		{ 
			get 
			{
				// The view model is created on the first read under the id "TutorialRoot" and then
				// cached, so Load and every later read get the same instance.
				if (_TutorialRoot == null) 
				{
					_TutorialRoot = this.CreateViewModel<TutorialRootViewModel>("TutorialRoot");
				}
				return _TutorialRoot;
			}
			// The setter ignores its value, so injection cannot replace the cached view model.
			set 
			{
			}
		}
		
		[Inject()]
		public virtual TutorialRootController TutorialRootController 
		{ 
			get 
			{
				if (_TutorialRootController == null) 
				{
					// Built through the container on the first read and then cached. A value
					// injected before that read is kept instead.
					_TutorialRootController = (TutorialRootController)Container.CreateInstance(typeof(TutorialRootController));
				}
				return _TutorialRootController;
			}
			set 
			{
				_TutorialRootController = value;
			}
		}
		
		[Inject()]
		public virtual ModeChooseWindowController ModeChooseWindowController 
		{ 
			get 
			{
				if (_ModeChooseWindowController == null) 
				{
					_ModeChooseWindowController = (ModeChooseWindowController)Container.CreateInstance(typeof(ModeChooseWindowController));
				}
				return _ModeChooseWindowController;
			}
			set 
			{
				_ModeChooseWindowController = value;
			}
		}
		
		public override void Load()
		{
			// Each view model manager is registered before its controller, and TutorialRoot is
			// registered last. Reading this.TutorialRoot there creates the view model if nothing
			// has read it yet.
			Container.RegisterViewModelManager<TutorialRootViewModel>(new ViewModelManager<TutorialRootViewModel>());
			Container.RegisterController<TutorialRootController>(this.TutorialRootController);
			Container.RegisterViewModelManager<ModeChooseWindowViewModel>(new ViewModelManager<ModeChooseWindowViewModel>());
			Container.RegisterController<ModeChooseWindowController>(this.ModeChooseWindowController);
			Container.RegisterViewModel<TutorialRootViewModel>(this.TutorialRoot, "TutorialRoot");
		}
	}
}
