/*
 * Holds logic shared by all shop rows. BuyShopGoodsCmd routes a purchase by ExpendGType to AdsPay,
 * DiamondPay, CNPay or DollarPay; these are empty here and overridden by derived controllers.
 * GetRemainTime turns a row's expiry date into a seconds countdown that clears the promotion when
 * time runs out.
 */
namespace RenleDor.AEX
{
	using uFrame.IOC;

    public class ShopGoodsItemRootController : ShopGoodsItemRootControllerBase
    {
		[Inject]
		public TimeService timeService;

		public ShopGoodsItemRootController()
        {

        }

		public override void InitializeShopGoodsItemRoot(ShopGoodsItemRootViewModel viewModel) {
			base.InitializeShopGoodsItemRoot(viewModel);
		}

		public override void InitShopGoodsCmd(ShopGoodsItemRootViewModel viewModel) {
			base.InitShopGoodsCmd(viewModel);
		}

		public void GetRemainTime(ShopGoodsItemRootViewModel viewModel, int ServicePromotionType){
			// Remaining seconds are the expiry minus the current time: an expiry of 10:00:00 at
			// 09:58:30 gives 90. A row that has already expired is reset to PromotionType 0.
			viewModel.LimitedTime = (int)viewModel.Expire_datetime.Subtract (timeService.GetCurrentTime ()).TotalSeconds;
			//游戏中还没到限时时间就关闭商店，这边修正
			if (viewModel.LimitedTime <= 0 && viewModel.PromotionType != 0) {
				viewModel.PromotionType = 0;
			}
            // A zero promotion from the service gets no timer.
            if (ServicePromotionType == 0) {
                return;
            }
			// Each tick recomputes the remaining time and returns true once it is zero or below.
			timeService.AddTimerAction(
				viewModel.GoodsTimerId,
				new TimerAction(
					() => { 
						var cur = timeService.GetCurrentTime();
						viewModel.LimitedTime = (int)viewModel.Expire_datetime.Subtract (cur).TotalSeconds;
						if(viewModel.LimitedTime <= 0 && viewModel.PromotionType != 0){
							viewModel.PromotionType = 0;
						}
						if (viewModel.LimitedTime <= 0) {
							return true;
						} else {
							return false;
						}
					},
					() => { 
						if (viewModel.PromotionType != 0) {
							viewModel.PromotionType = 0;
						}
					}
				)
			);
		}

		public override void BuyCallBackCmd(ShopGoodsItemRootViewModel viewModel, bool arg) {
			base.BuyCallBackCmd(viewModel, arg);

		}

		public override void BuyShopGoodsCmd(ShopGoodsItemRootViewModel viewModel, BuyShopGoodsCmdCommand arg) {
			base.BuyShopGoodsCmd(viewModel, arg);
			switch (viewModel.ExpendGType) {
				case ShopGType.Ads: 
					AdsPay (viewModel);
					break;
				case ShopGType.Diamond: 
					DiamondPay (viewModel);
					break;
				case ShopGType.CN: 
					CNPay (viewModel);
					break;
				case ShopGType.Dollar: 
					DollarPay (viewModel);
					break;
				// Any other price type leaves the purchase unhandled.
				default: 
					break;
			}
		}

		public virtual void AdsPay(ShopGoodsItemRootViewModel viewModel){
		}

		public virtual void DollarPay(ShopGoodsItemRootViewModel viewModel){
			
		}

		public virtual void CNPay(ShopGoodsItemRootViewModel viewModel){
		}

		public virtual void DiamondPay(ShopGoodsItemRootViewModel viewModel){
		}

	}
}
