using uFrame.IOC;
using UnityEngine;

namespace RenleDor.AEX
{
    /// <summary>
    /// The login mode window at the tutorial's end: a name entered, or Facebook linked, and the tutorial goes on to its end.
    /// </summary>
    public class ModeChooseWindowController : ModeChooseWindowControllerBase
    {
        [Inject("TutorialRoot")]
        public TutorialRootViewModel TutorialRoot;

        public override void EnterName(ModeChooseWindowViewModel viewModel)
        {
            base.EnterName(viewModel);
            var cmd = new D_UpdateDisplayName();
            cmd.DisplayName = viewModel.Nickname;
            cmd.SuccessCallback = s => TutorialRoot.FlowStatusProperty.TFST_LoginModeEnter.OnNext(true);
            cmd.FailureCallback = f => Debug.Log("ModeChooseWindow: the name is refused: " + f);
            Publish(cmd);
        }

        public override void SignInWithFacebook(ModeChooseWindowViewModel viewModel)
        {
            base.SignInWithFacebook(viewModel);
            var cmd = new D_LinkFacebook();
            cmd.SuccessCallback = s => TutorialRoot.FlowStatusProperty.TFST_LoginModeEnter.OnNext(true);
            cmd.FailureCallback = (s, code) => Debug.Log("ModeChooseWindow: Facebook is not linked: " + s);
            Publish(cmd);
        }
    }
}
