using UniRx;
using uFrame.IOC;

namespace RenleDor.AEX
{
    // The dialog box, the mask, the stage and the demo are shown by the TII root's view (TIIRootView).
    public class TIIRootController : TIIRootControllerBase
    {
        [Inject("LevelManagerRoot")]
        public LevelManagerViewModel LevelManagerRoot;

        public TIIRootController()
        {
        }

        // The game the TII runs in is the one being played.
        public override void InitializeTIIRoot(TIIRootViewModel viewModel)
        {
            base.InitializeTIIRoot(viewModel);
            LevelManagerRoot.CurrentGameProperty.Subscribe(game => viewModel.Game = game);
        }
    }
}
