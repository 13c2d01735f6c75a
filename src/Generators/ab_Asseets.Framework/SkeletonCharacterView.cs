/*
 * A view over SkeletonCharacterViewBase whose initialization and binding overrides only defer to
 * the base.
 */
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class SkeletonCharacterView : SkeletonCharacterViewBase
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
