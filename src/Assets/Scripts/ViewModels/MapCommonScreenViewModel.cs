/*
 * Map common screen controller whose initialization and close-screen overrides both pass straight
 * to the base controller and add nothing of their own.
 */
namespace RenleDor.AEX
{
    using UnityEngine.Events;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.IOC;
    using UniRx;


    public class MapCommonScreenController : MapCommonScreenControllerBase
    {
        public MapCommonScreenController()
        {

        }

        public override void InitializeMapCommonScreen(MapCommonScreenViewModel viewModel)
        {
            base.InitializeMapCommonScreen(viewModel);
        }

        public override void CloseMapScreen(MapCommonScreenViewModel viewModel)
        {
            base.CloseMapScreen(viewModel);
        }
    }
}
