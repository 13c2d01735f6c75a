using uFrame.IOC;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    public class FreeDiamondGetScreenController : FreeDiamondGetScreenControllerBase
    {
        [Inject]
        public DataService dataService;

        [Inject]
        public TimeService timeService;

        public FreeDiamondGetScreenController()
        {
        }

        // the diamonds the daily gift gives; an ad watched doubles them
        private int FreeDiamondCount
        {
            get { return dataService.GeneralInfo.MiscTable["FreeDiamondCount"]["v0"].Value<int>(); }
        }

        public override void OpenAndInitCmd(FreeDiamondGetScreenViewModel viewModel)
        {
            base.OpenAndInitCmd(viewModel);
            if (!viewModel.HaveScreenUIContent)
            {
                viewModel.ExecuteAddScreenUIContainerCmd();
            }
            viewModel.FreeDescribe.Value = FreeDiamondCount.ToString();
            viewModel.DoubleDescribe.Value = (FreeDiamondCount * 2).ToString();
            viewModel.IsActive = true;
        }

        public override void OnlyGetFreeDiamondCmd(FreeDiamondGetScreenViewModel viewModel)
        {
            base.OnlyGetFreeDiamondCmd(viewModel);
            GetFreeDiamond(viewModel, FreeDiamondCount);
        }

        // no ad to watch: the game's tip says so and the gift stays to be taken
        public override void GetDoubleDiamondCmd(FreeDiamondGetScreenViewModel viewModel)
        {
            base.GetDoubleDiamondCmd(viewModel);
            MenuService.Instance.PlayAds("FreeDiamond", b =>
            {
                if (b)
                {
                    GetFreeDiamond(viewModel, FreeDiamondCount * 2);
                }
            });
        }

        // taken once a day: the time it was taken holds the main screen's button back until the next one
        private void GetFreeDiamond(FreeDiamondGetScreenViewModel viewModel, int count)
        {
            dataService.UserCommonInfo.Diamond += count;
            dataService.UserCommonInfo.LastGetFreeTicketTime = timeService.GetCurrentTime().ToFileTime().ToString();
            Publish(new D_Save());
            viewModel.IsActive = false;
            var mainScreen = MenuService.Instance.GetMenuScreenViewModel(typeof(MainScreenViewModel)) as MainScreenViewModel;
            mainScreen.CanWatchAdsGetProp = false;
            mainScreen.ExecuteFreeDiamondCallBackCmd();
        }
    }
}
