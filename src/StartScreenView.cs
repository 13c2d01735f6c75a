using uFrame.MVVM;
using UnityEngine.UI;

namespace RenleDor.AEX
{
    public class StartScreenView : StartScreenViewBase
    {
        public Button CloseButton;
        public Button PlayButton;
        public Button ScoreLockButton;
        public Button PlayRecordButton;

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
