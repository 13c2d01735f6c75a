/*
 * The tutorial root's controller. Replaying a stage keeps the base handling and then fires the
 * flow state machine's reset-stage transition.
 */
using uFrame.IOC;

namespace RenleDor.AEX
{
    public class TutorialRootController : TutorialRootControllerBase
    {
        [Inject("LevelManagerRoot")]
        public static LevelManagerViewModel LevelManagerRoot;

        public TutorialRootController()
        {
        }

        // The stage played again from its start (the replay button).
        public override void ResetStage(TutorialRootViewModel viewModel)
        {
            base.ResetStage(viewModel);
            viewModel.FlowStatusProperty.TFST_ResetStage.OnNext(true);
        }
    }
}
