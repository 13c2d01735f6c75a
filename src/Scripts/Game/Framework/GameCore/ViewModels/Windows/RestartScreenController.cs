namespace RenleDor.AEX
{
    public class RestartScreenController : RestartScreenControllerBase
    {
        [uFrame.IOC.Inject]
        public MenuService menuService;

        public RestartScreenController()
        {
        }

        // The level again from its start, back under the HUD.
        public override void RestartCmd(RestartScreenViewModel viewModel)
        {
            base.RestartCmd(viewModel);
            viewModel.IsActive = false;
            GameController.GetGame().ExecuteRestartGame();
            Publish(new RequestMenuScreenCommand { ScreenType = typeof(GameHudScreenViewModel) });
        }

        // The level's tutorial run, as the HUD's record button plays it.
        public override void PlayTutorialCmd(RestartScreenViewModel viewModel)
        {
            base.PlayTutorialCmd(viewModel);
            viewModel.IsActive = false;
            (menuService.GetMenuScreenViewModel(typeof(GameHudScreenViewModel)) as GameHudScreenViewModel).ExecutePlayTutorialRerecordCmd();
        }
    }
}
