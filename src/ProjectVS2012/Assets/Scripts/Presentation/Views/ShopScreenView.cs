/*
 * Shop screen view that binds the close button to the screen's Close command and keeps only the
 * selected tab's view model active.
 */
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UnityEngine.UI;

namespace RenleDor.AEX
{
    public class ShopScreenView : ShopScreenViewBase
    {
        public Button CloseButton;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
            this.BindButtonToCommand(CloseButton, ShopScreen.Close);
        }

        // the tab asked for is shown, the others hidden
        public override void CurrentTypeChanged(System.Type arg1)
        {
            foreach (var tab in ShopScreen.ShopScreens)
            {
                // Exact type match: a null arg1, or a tab of a derived type, leaves the tab
                // hidden.
                tab.IsActive = tab.GetType() == arg1;
            }
        }
    }
}
