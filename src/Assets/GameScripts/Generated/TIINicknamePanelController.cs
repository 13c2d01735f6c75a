namespace RenleDor.AEX
{
    public class TIINicknamePanelController : TIINicknamePanelControllerBase
    {
        public TIINicknamePanelController()
        {
        }

        // The nickname entered becomes the player's name, and the TII goes on; a refused one is told in the tip.
        public override void OKButtonClicked(TIINicknamePanelViewModel viewModel)
        {
            base.OKButtonClicked(viewModel);
            if (viewModel.on_process)
            {
                return;
            }
            viewModel.on_process = true;
            var cmd = new D_UpdateDisplayName();
            cmd.DisplayName = viewModel.nickname;
            cmd.SuccessCallback = s =>
            {
                viewModel.on_process = false;
                viewModel.tip = string.Empty;
                Publish(new TII_ProcSuccess());
            };
            cmd.FailureCallback = f =>
            {
                viewModel.on_process = false;
                viewModel.tip = f;
            };
            Publish(cmd);
        }
    }
}
