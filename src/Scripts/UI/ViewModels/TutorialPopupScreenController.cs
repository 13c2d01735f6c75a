namespace RenleDor.AEX
{
    // The popup's place, texts and its click are the view's (TutorialPopupScreenView).
    public class TutorialPopupScreenController : TutorialPopupScreenControllerBase
    {
        public TutorialPopupScreenController()
        {
        }

        // The popup's UI is made once (the view's part); the next popups only fill it.
        public override void InitTutorialCmd(TutorialPopupScreenViewModel viewModel)
        {
            base.InitTutorialCmd(viewModel);
            viewModel.HaveInitScreen = true;
        }
    }
}
