/*
 * Game play screen controller whose shown overrides for initialization, shock, tip drawing and the
 * black hole background style each pass straight to the base controller with the same view model
 * and command. The DataService field is static, so one injected instance is shared by every
 * controller of this type.
 */
namespace RenleDor.AEX
{
    using UnityEngine.Events;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.IOC;
    using UniRx;


    public class GamePlayScreenController : GamePlayScreenControllerBase
    {

        [uFrame.IOC.InjectAttribute()]
        public static DataService DataService;

        public GamePlayScreenController()
        {
        }

        public override void InitializeGamePlayScreen(GamePlayScreenViewModel viewModel)
        {
            base.InitializeGamePlayScreen(viewModel);
        }

        public override void GamePlayScreen_Shock(GamePlayScreenViewModel viewModel, GamePlayScreen_ShockCommand arg)
        {
            base.GamePlayScreen_Shock(viewModel, arg);
        }

        public override void GamePlayScreen_DrawTip(GamePlayScreenViewModel viewModel, GamePlayScreen_DrawTipCommand arg)
        {
            base.GamePlayScreen_DrawTip(viewModel, arg);
        }

        public override void BG_BlackHoleStyle(GamePlayScreenViewModel viewModel, BG_BlackHoleStyleCommand arg)
        {
            base.BG_BlackHoleStyle(viewModel, arg);
        }
    }
}
