/*
 * Drives the extra-steps purchase popup. A refresh copies three step-count and diamond-price tiers
 * from the general data table into the view model, and a buy command looks up the chosen tier by
 * its 1-based index. If the player's diamonds cover the price, they are deducted, the consume,
 * resume, analytics and save messages are published, and the screen is hidden. Otherwise the
 * buy-diamond tip screen opens. Quitting while the screen is active and receiving events routes
 * through StepToGameHud, which hides the screen, publishes BuyStep_Cancel and logs the give-up
 * analytics event with zero diamonds required.
 */
using uFrame.IOC;
using UniRx;
using UnityEngine;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    public class StepScreenController : StepScreenControllerBase
    {
        [Inject]
        public DataService dataService;

        public override void InitializeStepScreen(StepScreenViewModel viewModel)
        {
            base.InitializeStepScreen(viewModel);
        }

        public override void StepToGameHud(StepScreenViewModel viewModel)
        {
            base.StepToGameHud(viewModel);
            viewModel.IsActive = false;
            this.Publish(new BuyStep_Cancel());

            //统计序列
            string level_id = "L"+GameController.GetGame().StageInfo.StageId.Substring(1);
            // TotalDiamondCount is the unchanged balance, because nothing is spent when the offer
            // is declined.
            var dict = new System.Collections.Generic.Dictionary<string, string> { { "LevelID", level_id }, { "DiamondRequired", "0" }, { "TotalDiamondCount", dataService.UserCommonInfo.Diamond.ToString() } };
            this.Publish(new PlayerEventCommand { itemToEvent = EventItem.OnGiveupBuyExtraStep, attributes = dict });
        }

        public override void RefreshScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.RefreshScreenCmd(viewModel);
            var screenVM = viewModel as StepScreenViewModel;
            // Table rows 0, 1 and 2 fill tiers 1, 2 and 3, which the buy commands later read by
            // their 1-based index.
            screenVM.StepCount1 = dataService.GeneralInfo.BuyStepTable[0]["StepCount"].Value<int>();
            screenVM.StepCount2 = dataService.GeneralInfo.BuyStepTable[1]["StepCount"].Value<int>();
            screenVM.StepCount3 = dataService.GeneralInfo.BuyStepTable[2]["StepCount"].Value<int>();
            screenVM.StepGD1 = dataService.GeneralInfo.BuyStepTable[0]["Diamond"].Value<int>();
            screenVM.StepGD2 = dataService.GeneralInfo.BuyStepTable[1]["Diamond"].Value<int>();
            screenVM.StepGD3 = dataService.GeneralInfo.BuyStepTable[2]["Diamond"].Value<int>();
        }

        /// <summary>
        /// Maps the 1-based tier index passed to BuyStepCmd to the price cached by
        /// RefreshScreenCmd; any index outside 1 to 3 yields 0.
        /// </summary>
        private int GetNeedDiamond(StepScreenViewModel viewModel, int index)
        {
            switch (index)
            {
                case (1):
                    {
                        return viewModel.StepGD1;
                    }
                case (2):
                    {
                        return viewModel.StepGD2;
                    }
                case (3):
                    {
                        return viewModel.StepGD3;
                    }
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Uses the same 1-based mapping as GetNeedDiamond but returns the number of steps granted;
        /// indexes outside 1 to 3 yield 0.
        /// </summary>
        private int GetAddStepCount(StepScreenViewModel viewModel, int index)
        {
            switch (index)
            {
                case (1):
                    {
                        return viewModel.StepCount1;
                    }
                case (2):
                    {
                        return viewModel.StepCount2;
                    }
                case (3):
                    {
                        return viewModel.StepCount3;
                    }
                default:
                    break;
            }
            return 0;
        }

        private void BuyStep(StepScreenViewModel viewModel, int index)
        {
            //判断钻石数是否足够
            if (dataService.UserCommonInfo.Diamond >= GetNeedDiamond(viewModel, index))
            {
                // Example: with 50 diamonds and a tier priced 20, the balance becomes 30 before
                // any message is published, so the analytics total below reports 30.
                dataService.UserCommonInfo.Diamond -= GetNeedDiamond(viewModel, index);
                viewModel.ExecuteBuyStepSuccessCallBackCmd();

                //消耗钻石
                var consumCommand = new ConsumeDiamondsCommand ();
                consumCommand.itemToConsume = ConsumeItem.ExtraSteps;
                consumCommand.diamondsCount = GetNeedDiamond(viewModel, index);
                Publish(consumCommand);

                viewModel.IsActive = false;
                // The tier's step count travels in BuyStep_Resume, and the screen is hidden just
                // before it is sent.
                this.Publish(new BuyStep_Resume() { ExtraStep = GetAddStepCount(viewModel, index) });

                //统计购买额外步数成功
                string level_id = "L"+GameController.GetGame().StageInfo.StageId.Substring(1);
                var dict = new System.Collections.Generic.Dictionary<string, string> { { "LevelID", level_id }, { "DiamondRequired", GetNeedDiamond(viewModel, index).ToString() }, { "TotalDiamondCount", dataService.UserCommonInfo.Diamond.ToString() } };
                this.Publish(new PlayerEventCommand { itemToEvent = EventItem.OnBuyExtraStep, attributes = dict });

                this.Publish(new D_Save());//步数不够买之后数据层保存一次钻石数量变化
            }
            else
            {
                // When the balance is short, nothing is deducted and the buy-diamond tip screen
                // opens, tagged with this screen's type as the screen it came from.
                var goNext = new RequestOpenBuyTipScreenCommand();
                goNext.State = BuyTipState.BuyDiamond;
                goNext.FromScreenType = typeof(StepScreenViewModel);
                this.Publish(goNext);
            }
        }

        public override void BuyStepCmd(StepScreenViewModel viewModel, int arg)
        {
            base.BuyStepCmd(viewModel, arg);
            this.BuyStep(viewModel, arg);
        }

        public override void QuitScreenCmd(MenuCommonScreenViewModel viewModel)
        {
            base.QuitScreenCmd(viewModel);

            // Only an active screen that is accepting events goes back to the game HUD, so a quit
            // on a hidden screen publishes no further cancel or give-up event.
            if (viewModel.IsActive && viewModel.CanReceiveEvent)
            {
                var screenVM = viewModel as StepScreenViewModel;
                screenVM.ExecuteStepToGameHud();
            }
        }

        public override void BuyStepSuccessCallBackCmd(StepScreenViewModel viewModel)
        {
            base.BuyStepSuccessCallBackCmd(viewModel);
        }
    }
}
