/*
 * View layer over SnailSkinScreenViewBase whose two overrides only call the base.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class SnailSkinScreenView : SnailSkinScreenViewBase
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
