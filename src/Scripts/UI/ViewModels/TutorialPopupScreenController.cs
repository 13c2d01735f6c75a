namespace RenleDor.AEX
{
    public class TutorialPopupScreenController : TutorialPopupScreenControllerBase
    {
        public TutorialPopupScreenController()
        {
        }

        // the popup's screen is made once (its view shows it); the next popups only set their data
        public override void InitTutorialCmd(TutorialPopupScreenViewModel viewModel)
        {
            base.InitTutorialCmd(viewModel);
            viewModel.HaveInitScreen = true;
        }

        public override void SetContentPosCmd(TutorialPopupScreenViewModel viewModel, PopupContentPos arg)
        {
            base.SetContentPosCmd(viewModel, arg);
            viewModel.Pos = arg.Pos;
        }
    }
}
