/*
 * When Load runs, registers the tutorial popup's view model manager, its controller and its single
 * view model in the container. Both properties create their objects lazily on first read.
 */
using UnityEngine;
using UniRx;
using uFrame.Serialization;
using uFrame.Json;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.Services;




namespace RenleDor.AEX
{
    public class TutorialPopupSystemLoaderBase : uFrame.Kernel.SystemLoader
    {
		private TutorialPopupScreenViewModel _TutorialPopupScreen;

		private TutorialPopupScreenController _TutorialPopupScreenController;
		
        /// <summary>
        /// The setter discards any value, so the instance made by CreateViewModel with the
        /// identifier TutorialPopupScreen is the one kept.
        /// </summary>
        [Inject("TutorialPopupScreen")]
		public virtual TutorialPopupScreenViewModel TutorialPopupScreen
		{
			get { 
				if (_TutorialPopupScreen == null)
				{
					_TutorialPopupScreen = this.CreateViewModel<TutorialPopupScreenViewModel>("TutorialPopupScreen");
				}
				return _TutorialPopupScreen;
			}
			set { 
			}
		}

        [Inject]
		public virtual TutorialPopupScreenController TutorialPopupScreenController
		{
			get { 
				if (_TutorialPopupScreenController == null)
				{
					_TutorialPopupScreenController = Container.CreateInstance(typeof(TutorialPopupScreenController)) as TutorialPopupScreenController;
				}
				return _TutorialPopupScreenController;
			}
			set { 
				_TutorialPopupScreenController = value;
			}
		}
        
        /// <summary>
        /// Reading TutorialPopupScreenController and TutorialPopupScreen here triggers their lazy
        /// creation. The view model is registered under the same identifier that
        /// TutorialPopupService injects by.
        /// </summary>
        public override void Load()
        {
            this.RegisterViewModelManager<TutorialPopupScreenViewModel>(Container, new ViewModelManager<TutorialPopupScreenViewModel>());
            this.RegisterController<TutorialPopupScreenController>(Container, TutorialPopupScreenController);
            this.RegisterViewModel<TutorialPopupScreenViewModel>(Container, TutorialPopupScreen, "TutorialPopupScreen");

        }
    }
}
