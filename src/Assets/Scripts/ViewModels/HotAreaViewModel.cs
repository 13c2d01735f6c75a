/*
 * Hot area controller that, after the base wiring, stores the initialized view model in the map
 * root so other code can reach it through MapRoot.HotArea. Its click, start and try overrides
 * defer to the base, where the try handlers pass the cooldown callback on to their hooks.
 */
namespace RenleDor.AEX
{
    using UnityEngine.Events;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.IOC;
    using UniRx;


    public class HotAreaController : HotAreaControllerBase
    {

        public HotAreaController()
        {

        }

        public override void InitializeHotArea(HotAreaViewModel viewModel)
        {
            base.InitializeHotArea(viewModel);
            // This runs after the base call, so the model is already bound and registered by then.
            // Each later initialization replaces the previous MapRoot.HotArea.
            MapRoot.HotArea = viewModel;
        }

        public override void LeftAreaBeClicked(HotAreaViewModel viewModel)
        {
            base.LeftAreaBeClicked(viewModel);
        }

        public override void RightAreaBeClicked(HotAreaViewModel viewModel)
        {
            base.RightAreaBeClicked(viewModel);
        }

        public override void HotArea_StartGame(HotAreaViewModel viewModel)
        {
            base.HotArea_StartGame(viewModel);
        }

        public override void TryLeftAreaBeClickedHandler(TryLeftAreaBeClickedCommand command)
        {
            base.TryLeftAreaBeClickedHandler(command);
        }

        public override void TryRightAreaBeClickedHandler(TryRightAreaBeClickedCommand command)
        {
            base.TryRightAreaBeClickedHandler(command);
        }
    }
}
