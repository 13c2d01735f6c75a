/*
 * Binds the B variant of the compound item to the GB fields of user data and to CompoundManager's
 * B events. Its overrides feed the shared compound flow in the base controller with B's power,
 * size, start time, prop count and remaining time. The reward count is the grade's infinite value,
 * and unlimited-lives analytics and consumption commands are published. Besides the event
 * subscriptions made in InitAfterBindCmd, SetRemainTimeAndNeedGD registers a repeating timer. That
 * timer keeps NeedTime and NeedGD current until the remaining time runs out.
 */
using UnityEngine;
using UniRx;
using System.Collections.Generic;
using uFrame.MVVM;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    public class CompoundBItemController : CompoundBItemControllerBase
    {
        public CompoundBItemController()
        {
        }

        public override void InitializeCompoundBItem(CompoundBItemViewModel viewModel)
        {
            base.InitializeCompoundBItem(viewModel);
        }

        public override void InitAfterBindCmd(CompoundItemViewModel viewModel)
        {
            base.InitAfterBindCmd(viewModel);
            // Clamps negative time to 0 and assigns NeedGD only when the derived cost differs from
            // the current one.
            CompoundManager.Instance.CompoundBRemainTimeChanged += (time) =>
            {
                int realTime = time;
                viewModel.NeedTime = realTime >= 0 ? realTime : 0;
                int needDiamond = GetNeedDiamond(viewModel.NeedTime);
                if (viewModel.NeedGD != needDiamond) viewModel.NeedGD = needDiamond;
            };
            // When compounding stops, the cost is cleared to 0 before the state is recomputed.
            CompoundManager.Instance.CompoundBStateChanged += (isCompounding) =>
            {
                if (!isCompounding) viewModel.NeedGD = 0;
                SetCompoundItemState(viewModel);
            };
        }

        public override void SetRemainTimeAndNeedGD(CompoundItemViewModel viewModel)
        {
            int realTime = DataService.instance.GetBRemainTime();
            viewModel.NeedTime = realTime >= 0 ? realTime : 0;
            int needDiamond = GetNeedDiamond(viewModel.NeedTime);
            if (viewModel.NeedGD != needDiamond) viewModel.NeedGD = needDiamond;
            // Registers a timer action under the key "CompoundB" on timeService. Each run re-reads
            // B's remaining time, clamps it, recomputes the cost, and returns true once NeedTime
            // is 0 or less and false while time remains. The second callback is empty.
            timeService.AddTimerAction("CompoundB", new TimerAction(() => {
                int realTime1 = DataService.instance.GetBRemainTime();
                viewModel.NeedTime = realTime1 >= 0 ? realTime1 : 0;
                int needDiamond1 = GetNeedDiamond(viewModel.NeedTime);
                if (viewModel.NeedGD != needDiamond1) viewModel.NeedGD = needDiamond1;
                if (viewModel.NeedTime <= 0) return true;
                return false;
            }, () => {
                
            }));
            
        }

        public override void SetEventCompoundState(bool isCompound)
        {
            base.SetEventCompoundState(isCompound);
            // Forwards the compound state to the manager's B handler.
            CompoundManager.Instance.WhenCompoundBStateChanged(isCompound);
        }

        public override void SetDataCompoundStartTime(string time)
        {
            base.SetDataCompoundStartTime(time);
            dataService.UserCommonInfo.GBCreateStartTime = time;
        }

        public override void SetDataGSize(int size)
        {
            base.SetDataGSize(size);
            dataService.UserCommonInfo.GBSize = size;
        }

        public override void SetDataGPower(int power)
        {
            base.SetDataGPower(power);
            // Deducts the spent power from the stored B total; it does not overwrite it.
            dataService.UserCommonInfo.GBPower -= power;
        }

        public override int GetGValue()
        {
            return dataService.UserCommonInfo.GBPower;
        }

        public override int GetGSize()
        {
            return dataService.UserCommonInfo.GBSize;
        }

        public override int GetCompoundPropValue()
        {
            // B's reward count is the current grade's infinite value.
            return dataService.CurrentGradeInfo.p_infinite;
        }

        public override int GetRemainTime()
        {
            return DataService.instance.GetBRemainTime();
        }

        public override void AddPropCountData(int count)
        {
            // Adds to the stored B prop count; the base AddPropData calls this only for size-3
            // compounds.
            dataService.UserCommonInfo.GB3 += count;
        }

        public override void PayCreateEvent(CompoundItemViewModel viewModel)
        {
            base.PayCreateEvent(viewModel);
            // Reports the diamonds spent, then publishes a consumption of the same NeedGD amount
            // for B's compound time.
            var diamondsCount = new Dictionary<string, string>();
            diamondsCount.Add("DiamondsCount", "" + viewModel.NeedGD);
            var cmd = new PlayerEventCommand();

            cmd.itemToEvent = EventItem.OnSpeedupUnlimitedLives;
            cmd.attributes = diamondsCount;
            Publish(cmd);

            var cmd_consumeCoin = new ConsumeDiamondsCommand();
            cmd_consumeCoin.itemToConsume = ConsumeItem.UnlimitedLivesCompoundTime;
            cmd_consumeCoin.diamondsCount = viewModel.NeedGD;
            Publish(cmd_consumeCoin);
        }

        public override void AddPropData(CompoundItemViewModel viewModel)
        {
            base.AddPropData(viewModel);
            // Unlike the A variant, the claim event is published at once, inside the delayed call
            // the base ClickGetItemCmd makes.
            var propData = new Dictionary<string, string>();
            propData.Add("UnlimitedLives", "" + dataService.CurrentGradeInfo.p_infinite);
            var cmd = new PlayerEventCommand();

            cmd.itemToEvent = EventItem.OnClaimUnlimitedLives;
            cmd.attributes = propData;
            Publish(cmd);

        }

        public override void ClickGetItemCmd(CompoundItemViewModel viewModel)
        {
            base.ClickGetItemCmd(viewModel);
        }
    }
}
