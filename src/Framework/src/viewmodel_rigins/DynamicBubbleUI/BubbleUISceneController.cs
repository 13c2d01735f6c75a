namespace RenleDor.AEX
{
    public class BubbleUISceneController : BubbleUISceneControllerBase
    {
        public BubbleUISceneController()
        {
        }

        // the bubble the service has filled shows; closed, it goes (BubbleUISceneView plays both)
        public override void OpenBubbleCmd(BubbleUISceneViewModel viewModel)
        {
            base.OpenBubbleCmd(viewModel);
            viewModel.IsActive = true;
        }

        public override void CloseBubbleCmd(BubbleUISceneViewModel viewModel)
        {
            base.CloseBubbleCmd(viewModel);
            viewModel.IsActive = false;
        }
    }
}
