/*
 * Step-purchase screen view: the buy buttons run the buy command with their offer number, the
 * close button sends the screen back to the game HUD, and opening the screen refreshes its
 * content.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;

namespace RenleDor.AEX
{
    public class StepScreenView : StepScreenViewBase
    {
        // The three offers of steps, then giving up buying.
        public Button[] BuyButtons;
        public Button CloseButton;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
            for (int i = 0; i < BuyButtons.Length; i++)
            {
                // A fresh local per pass keeps each closure's own number, so index 0 buys offer 1
                // and index 2 buys offer 3.
                int offer = i + 1;
                this.BindButtonToHandler(BuyButtons[i], () => StepScreen.ExecuteBuyStepCmd(offer));
            }
            this.BindButtonToHandler(CloseButton, () => StepScreen.ExecuteStepToGameHud());
        }

        // Opened, it shows the offers of the day's table.
        public override void IsActiveChanged(bool arg1)
        {
            base.IsActiveChanged(arg1);
            // Deactivation does nothing beyond the base.
            if (arg1)
            {
                StepScreen.ExecuteRefreshScreenCmd();
            }
        }
    }
}
