/*
 * Root menu controller whose initialization only calls the generated base class.
 */
namespace RenleDor.AEX
{
    public class MenuRootController : MenuRootControllerBase {
        public MenuRootController() {
        }
        
        public override void InitializeMenuRoot(MenuRootViewModel viewModel)
        {
            base.InitializeMenuRoot(viewModel);
        }
    }
}
