/*
 * When the LoadFromTiiSetting command runs, sets each operation's CanNot flag from a TII key, so
 * an operation is blocked unless its key check passes; with no TII service instance the flags keep
 * their values.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX
{
    public class GameLimitController : GameLimitControllerBase
    {
        // The operations are unlocked level by level (LevelManagerView.try_open_user_operate keeps them as TII keys).
        public override void LoadFromTiiSetting(GameLimitViewModel viewModel)
        {
            base.LoadFromTiiSetting(viewModel);
            var tii = TIIService.instance;
            if (tii == null)
            {
                return;
            }
            viewModel.CanNotDrawLine = !tii.DoesDDExistAndTrue(TIIService.user_can_draw_line);
            viewModel.CanNotCreateObject = !tii.DoesDDExistAndTrue(TIIService.user_can_make_custom);
            viewModel.CanNotCreateCircleObject = !tii.DoesDDExistAndTrue(TIIService.user_can_longtap_circle);
            viewModel.CanNotCreateRectObject = !tii.DoesDDExistAndTrue(TIIService.user_can_make_rect);
            viewModel.CanNotCutLine = !tii.DoesDDExistAndTrue(TIIService.user_can_cut);
            // Cutting lines and cutting objects read the same key, so they are blocked or allowed
            // together.
            viewModel.CanNotCutObject = !tii.DoesDDExistAndTrue(TIIService.user_can_cut);
            viewModel.CanNotRemove = !tii.DoesDDExistAndTrue(TIIService.user_can_del);
        }
    }
}
