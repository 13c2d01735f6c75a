namespace RenleDor.AEX
{
    public class GetStageSkinScreenController : GetStageSkinScreenControllerBase
    {
        public GetStageSkinScreenController()
        {
        }

        // The skin taken (its screen flies it to the centre button): back to the screen it came over, if any.
        public override void UseSkinCmd(GetStageSkinScreenViewModel viewModel)
        {
            base.UseSkinCmd(viewModel);
            if (viewModel.BackStageType != null)
            {
                Publish(new RequestMenuScreenCommand { ScreenType = viewModel.BackStageType });
            }
        }
    }
}
