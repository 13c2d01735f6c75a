/*
 * Handles the reward screen. Most commands only call the generated base. Paying for the double
 * reward adds the shown gift list to storage a second time on success. Two step commands drive
 * CurrentStep, which starts at -1 and rises by one per FlyIndexGiftCmd.
 */
using DG.Tweening;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace RenleDor.AEX
{
    public class OpenBoxScreenController : OpenBoxScreenControllerBase {
        public OpenBoxScreenController() {
        }

        public override void InitializeOpenBoxScreen(OpenBoxScreenViewModel viewModel)
        {
            base.InitializeOpenBoxScreen(viewModel);
        }

        public override void ShowGiftCmd(OpenBoxScreenViewModel viewModel)
        {
            base.ShowGiftCmd(viewModel);
        }

        /// <summary>
        /// Product ID, price and localized description all come from the "doublebox" entry of
        /// GeneralInfo.CNGoodsTable. The failure callback is empty, so a failed payment changes
        /// nothing.
        /// </summary>
        public override void WatchAdsCmd(OpenBoxScreenViewModel viewModel)
        {
            base.WatchAdsCmd(viewModel);

            CNPay_PayCommand cmd = new CNPay_PayCommand();
            cmd.ProductID = DataService.instance.GeneralInfo.CNGoodsTable["doublebox"]["cn_product_id"].Value<string>();
            cmd.Price = DataService.instance.GeneralInfo.CNGoodsTable["doublebox"]["need_real_money_cn"].Value<float>();
            cmd.SucessCallBack = () =>
            {
                viewModel.ExecuteGetDoubleAwardCmd();
            };
            cmd.FailedCallBack = () =>
            {
                
            };
            cmd.Describe = I2.Loc.ScriptLocalization.Get(DataService.instance.GeneralInfo.CNGoodsTable["doublebox"]["cn_describe"].Value<string>());
            Publish(cmd);
        }

        public override void GetDoubleAwardCmd(OpenBoxScreenViewModel viewModel)
        {
            base.GetDoubleAwardCmd(viewModel);

            // Doubling adds the same GiftArray to storage again, so it relies on GiftArray still
            // holding the list set when the box was collected.
            TaskManager.Instance.AddTreasurePropsToStorage(viewModel.GiftArray);
        }

        public override void ShowGiftOnStepCmd(OpenBoxScreenViewModel viewModel)
        {
            base.ShowGiftOnStepCmd(viewModel);

            // Set to -1 so that the first FlyIndexGiftCmd moves it to 0, the first index.
            viewModel.CurrentStep = -1;
        }

        public override void FlyIndexGiftCmd(OpenBoxScreenViewModel viewModel)
        {
            base.FlyIndexGiftCmd(viewModel);

            viewModel.CurrentStep ++;
        }

        public override void ShowButtons(OpenBoxScreenViewModel viewModel)
        {
            base.ShowButtons(viewModel);
        }

        public override void ShowSnailCmd(OpenBoxScreenViewModel viewModel)
        {
            base.ShowSnailCmd(viewModel);
        }
    }
}
