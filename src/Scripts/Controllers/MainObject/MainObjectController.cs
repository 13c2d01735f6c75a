/*
 * Extends the main-object controller so that run-state flags on the view model stay in step with
 * its commands. Every override calls the base first and only then sets its flag, so the base logic
 * still sees the old values.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class MainObjectController : MainObjectControllerBase
    {
        // At the target or out of the world the snail's run is over: no more skills.
        public override void ReachTarget(MainObjectViewModel viewModel)
        {
            base.ReachTarget(viewModel);
            viewModel.is_over = true;
        }

        public override void OutOfWorldEdge(MainObjectViewModel viewModel)
        {
            base.OutOfWorldEdge(viewModel);
            viewModel.is_over = true;
        }

        public override void RestartMainObject(MainObjectViewModel viewModel)
        {
            base.RestartMainObject(viewModel);
            // A restart clears the end flag, the portal flag and the travelled distance, so a new
            // run starts from zero distance and with skills available again.
            viewModel.is_over = false;
            viewModel.is_passing_portal = false;
            viewModel.TotalMoveDistance = 0f;
        }

        public override void Anim_ToBall(MainObjectViewModel viewModel)
        {
            base.Anim_ToBall(viewModel);
            viewModel.had_turn_to_ball_already = true;
        }

        public override void PassPortal(MainObjectViewModel viewModel, GizmoPortalViewModel arg)
        {
            base.PassPortal(viewModel, arg);
            viewModel.is_passing_portal = true;
        }
    }
}
