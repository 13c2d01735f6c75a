using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class MainObject_SkillResurrectController : MainObject_SkillResurrectControllerBase
    {
        // Out of the world with an extra life left, the snail is resurrected at its start: its run goes on.
        public override void OutOfWorldEdge(MainObjectViewModel viewModel)
        {
            var snail = (MainObject_SkillResurrectViewModel)viewModel;
            if (snail.ExtraLifes > 0)
            {
                snail.ExecutePreformResurrect();
                return;
            }
            base.OutOfWorldEdge(viewModel);
        }

        public override void PreformResurrect(MainObject_SkillResurrectViewModel viewModel)
        {
            base.PreformResurrect(viewModel);
            viewModel.ExtraLifes -= 1;
        }
    }
}
