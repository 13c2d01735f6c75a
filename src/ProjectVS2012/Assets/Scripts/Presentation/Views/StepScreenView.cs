using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class StepScreenView : StepScreenViewBase
    {

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
