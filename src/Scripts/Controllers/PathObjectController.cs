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

        // A stroke begun is a line in its normal mode: a quick one across another path cuts it (PathObjectView.CheckForPathObjectMode).
        public override void StartDesign(PathObjectViewModel viewModel)
        {
            base.StartDesign(viewModel);
            viewModel.PathObjectType = PathObjectType.Line;
            viewModel.PathObjectMode = PathObjectMode.NormalMode;
        }

        // A path the player made counts a step: the level's own while they last, then an extra one.
        public override void FinishDesign(PathObjectViewModel viewModel)
        {
            base.FinishDesign(viewModel);
            var game = GameController.GetGame();
            if (viewModel.AutoGenerate || game == null)
            {
                return;
            }
            if (game.RemainStep == 0 && game.RemainExtraStep > 0)
            {
                game.RemainExtraStep--;
            }
            game.CurrentStep++;
        }

        // A line cut where the finger crossed it: the game makes two lines of its halves, and the cut one goes.
        public override void PathObjectBreak(PathObjectViewModel viewModel, PathObjectBreakCommand arg)
        {
            base.PathObjectBreak(viewModel, arg);
            GameController.GetGame().BreakPathObject.OnNext(new BreakPathObjectCommand { OriginPathObject = viewModel, RaycastHit = arg.RaycastHit });
            viewModel.Disable.OnNext(new DisableCommand());
            viewModel.isBreakDelete = true;
            viewModel.Delete.OnNext(new DeleteCommand());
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
            // in the tutorial, a path the player drew and deletes (not the one a cut breaks, nor a tap's empty path) moves it on
            if (TutorialService.StandaloneMode && !viewModel.isBreakDelete && viewModel.State is Live && TutorialSrv.TutorialRoot != null)
            {
                TutorialSrv.TutorialRoot.FlowStatusProperty.TFST_DelSth.OnNext(true);
            }
        }
    }
}
