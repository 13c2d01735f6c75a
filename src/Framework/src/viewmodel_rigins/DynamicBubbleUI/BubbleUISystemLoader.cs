/*
 * Registers the bubble scene's view model manager, its controller and the shared view model named
 * "BubbleUIScene" in the container when Load runs. Both properties create their object lazily on
 * the first get, so the reads inside Load build them if nothing has yet.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine.Events;


namespace RenleDor.AEX
{
public class BubbleUISystemLoaderBase : uFrame.Kernel.SystemLoader {
    private BubbleUISceneViewModel _BubbleUIScene;
    private BubbleUISceneController _BubbleUISceneController;
    
    [Inject("BubbleUIScene")]
    public virtual BubbleUISceneViewModel BubbleUIScene {
        get {
            // The view model is created under the name "BubbleUIScene" on the first get and reused
            // afterwards.
            if (_BubbleUIScene == null) {
                _BubbleUIScene = this.CreateViewModel<BubbleUISceneViewModel>("BubbleUIScene");
            }
            return _BubbleUIScene;
        }
        set {
        }
    }
    [Inject()]
    public virtual BubbleUISceneController BubbleUISceneController {
        get {
            if (_BubbleUISceneController == null) {
                this._BubbleUISceneController = this.Container.CreateInstance(typeof(BubbleUISceneController)) as BubbleUISceneController;
            }
            return _BubbleUISceneController;
        }
        set { _BubbleUISceneController = value; }
    }
    public override void Load() {
        Container.RegisterViewModelManager<BubbleUISceneViewModel>( new uFrame.MVVM.ViewModelManager<BubbleUISceneViewModel>());;
        Container.RegisterController<BubbleUISceneController>(this.BubbleUISceneController);;
        // Registered under the same name BubbleUIService injects, so the service and the views
        // share this one instance.
        Container.RegisterViewModel<BubbleUISceneViewModel>(BubbleUIScene, "BubbleUIScene");;
    }
    
}

public class BubbleUISystemLoader : BubbleUISystemLoaderBase {
    public override void Load() {
        base.Load();
    }
    
}

}
