/*
 * Map root controller that, after base initialization, makes the level select screen the current
 * screen type.
 */
namespace RenleDor.AEX
{
    using UnityEngine.Events;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.IOC;
    using UniRx;


    public class MapRootController : MapRootControllerBase
    {

        public MapRootController()
        {

        }

        public override void InitializeMapRoot(MapRootViewModel viewModel)
        {
            base.InitializeMapRoot(viewModel);
            // Set after the base call, so this value wins over any set during base initialization.
            viewModel.CurrentScreenType = typeof(LevelSelectScreenViewModel);
        }
    }
}
