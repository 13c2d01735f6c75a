using uFrame.IOC;

namespace RenleDor.AEX
{
    public class DiamondBuyTipPanelController : DiamondBuyTipPanelControllerBase
    {
        [Inject]
        public DataService dataService;

        public DiamondBuyTipPanelController()
        {
        }

        // pays the diamonds asked and does what they were asked for; short of them, the "not enough" tip leads to the diamond shop
        public override void DiamondBuyCmd(DiamondBuyTipPanelViewModel viewModel)
        {
            base.DiamondBuyCmd(viewModel);
            if (dataService.UserCommonInfo.Diamond >= viewModel.NeedDiamondCount)
            {
                viewModel.IsActive = false;
                MenuService.Instance.ChangeDiamond(-viewModel.NeedDiamondCount, viewModel.BuyAction,
                    () => MenuService.Instance.RefreshMainScreenDataAndPlayAnim(FlyObjectType.CD), null);
            }
            else
            {
                Publish(new RequestOpenBuyTipScreenCommand { State = BuyTipState.BuyDiamond, FromScreenType = typeof(DiamondBuyTipPanelViewModel) });
            }
        }
    }
}
