/*
 * Shop screen controller that starts each tab screen when the shop is bound and closes the shop on
 * quit.
 */
namespace RenleDor.AEX
{
    public class ShopScreenController : ShopScreenControllerBase
    {
        public ShopScreenController()
        {
        }

        // the tabs are the shop's own screens: they are started with it
        public override void InitScreenAfterBindCmd(MenuCommonScreenViewModel viewModel)
        {
            base.InitScreenAfterBindCmd(viewModel);
            // Each tab runs its own post-bind init after the shop's own.
            foreach (var tab in ((ShopScreenViewModel)viewModel).ShopScreens)
            {
                tab.ExecuteInitScreenAfterBindCmd();
            }
        }

        public override void QuitScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.QuitScreenCmd(viewModel);
            // Closing follows the base quit handling.
            viewModel.ExecuteClose();
        }
    }
}
