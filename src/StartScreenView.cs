/*
 * Unity view for the start screen that links five buttons to commands on the bound StartScreen
 * view model. The button fields are public, so they can be assigned in the Unity inspector. Bind
 * calls base.Bind before making the five BindButtonToCommand links, and each link connects one
 * button to one command.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;

namespace RenleDor.AEX
{
    public class StartScreenView : StartScreenViewBase
    {
        public Button CloseButton;
        public Button PlayButton;
        public Button ScoreLockButton;
        public Button PlayRecordButton;
        public Button SkillButton;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
            this.BindButtonToCommand(PlayButton, StartScreen.ClickStartGameButtonCmd);
            this.BindButtonToCommand(CloseButton, StartScreen.ClickCloseToMenu);
            this.BindButtonToCommand(ScoreLockButton, StartScreen.ClickScoreLockSelf);
            this.BindButtonToCommand(PlayRecordButton, StartScreen.ClickPlayRecordCmd);
            this.BindButtonToCommand(SkillButton, StartScreen.ChangeSelectSkillCmd);
        }
    }
}
