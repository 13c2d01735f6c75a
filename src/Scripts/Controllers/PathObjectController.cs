using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class PathObjectController : PathObjectControllerBase
    {
        [Inject("LevelManagerRoot")]
        public static LevelManagerViewModel LevelManagerRoot;

        [Inject]
        public static TutorialService TutorialSrv;

        [Inject]
        public static TIIService tiiSrv;

        public override void SetSelfToLastNeedPay(PathObjectViewModel viewModel)
        {
            base.SetSelfToLastNeedPay(viewModel);
            LevelManagerRoot.CurrentGame.LastPathObjectNeedPay = viewModel;
        }

        public override void CreateCirclePath(PathObjectViewModel viewModel, CreateCirclePathCommand arg)
        {
            base.CreateCirclePath(viewModel, arg);
            viewModel.CircleCentre = arg.Centre;
            viewModel.CircleRadius = arg.Radius;
        }

        public override void Delete(PathObjectViewModel viewModel)
        {
            base.Delete(viewModel);
            // in the tutorial, a path the player deletes (not the one a cut breaks) moves it on
            if (TutorialService.StandaloneMode && !viewModel.isBreakDelete && TutorialSrv.TutorialRoot != null)
            {
                TutorialSrv.TutorialRoot.FlowStatusProperty.TFST_DelSth.OnNext(true);
            }
        }
    }
}
