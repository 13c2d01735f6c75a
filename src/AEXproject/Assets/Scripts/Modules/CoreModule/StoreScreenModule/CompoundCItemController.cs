/*
 * Binds the C variant of the compound item to the GC fields of user data and to CompoundManager's
 * C events. It overrides the base hooks so the shared compound flow uses C's power, size, start
 * time, prop count and remaining time. The reward count is the grade's explorer value, and
 * lighthouse-specific analytics and consumption commands are published. SetRemainTimeAndNeedGD
 * also registers a repeating timer. That timer keeps NeedTime and NeedGD updated until the
 * remaining time reaches zero.
 */
using UnityEngine;
using UniRx;
using System.Collections.Generic;
using uFrame.MVVM;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    public class CompoundCItemController : CompoundCItemControllerBase
    {
        public CompoundCItemController()
        {
        }

        public override void InitializeCompoundCItem(CompoundCItemViewModel viewModel)
        {
            base.InitializeCompoundCItem(viewModel);
        }

        public override void InitAfterBindCmd(CompoundItemViewModel viewModel)
        {
            base.InitAfterBindCmd(viewModel);
            // Clamps negative time to 0 and assigns NeedGD only when the derived cost changes.
            CompoundManager.Instance.CompoundCRemainTimeChanged += (time) =>
            {
                int realTime = time;
                viewModel.NeedTime = realTime >= 0 ? realTime : 0;
                int needDiamond = GetNeedDiamond(viewModel.NeedTime);
                if (viewModel.NeedGD != needDiamond) viewModel.NeedGD = needDiamond;
            };
            // When compounding stops, the cost is cleared to 0 before the state is recomputed.
            CompoundManager.Instance.CompoundCStateChanged += (isCompounding) =>
            {
                if (!isCompounding) viewModel.NeedGD = 0;
                SetCompoundItemState(viewModel);
            };
        }

        public override void SetEventCompoundState(bool isCompound)
        {
            base.SetEventCompoundState(isCompound);
            // Forwards the compound state to the manager's C handler.
            CompoundManager.Instance.WhenCompoundCStateChanged(isCompound);
        }

        public override void SetDataCompoundStartTime(string time)
        {
            base.SetDataCompoundStartTime(time);
            dataService.UserCommonInfo.GCCreateStartTime = time;
        }

        public override void SetDataGSize(int size)
        {
            base.SetDataGSize(size);
            dataService.UserCommonInfo.GCSize = size;
        }

        public override void SetDataGPower(int power)
        {
            base.SetDataGPower(power);
            // Deducts the spent power from the stored C total; it does not overwrite it.
            dataService.UserCommonInfo.GCPower -= power;
        }

        public override int GetGValue()
        {
            return dataService.UserCommonInfo.GCPower;
        }

        public override int GetGSize()
        {
            return dataService.UserCommonInfo.GCSize;
        }

        public override int GetCompoundPropValue()
        {
            // C's reward count is the current grade's explorer value.
            return dataService.CurrentGradeInfo.p_explorer;
        }

        public override int GetRemainTime()
        {
            return DataService.instance.GetCRemainTime();
        }

        public override void AddPropCountData(int count)
        {
            // Adds to the stored C prop count; the base AddPropData calls this only for size-3
            // compounds.
            dataService.UserCommonInfo.GC3 += count;
        }

        public override void PayCreateEvent(CompoundItemViewModel viewModel)
        {
            base.PayCreateEvent(viewModel);
            // Reports the diamonds spent, then publishes a consumption of the same NeedGD amount
            // for C's compound time.
            var diamondsCount = new Dictionary<string, string>();
            diamondsCount.Add("DiamondsCount", "" + viewModel.NeedGD);
            var cmd = new PlayerEventCommand();

            cmd.itemToEvent = EventItem.OnSpeedupLighthouse;
            cmd.attributes = diamondsCount;
            Publish(cmd);

            var cmd_consumeCoin = new ConsumeDiamondsCommand();
            cmd_consumeCoin.itemToConsume = ConsumeItem.LighthouseCompoundTime;
            cmd_consumeCoin.diamondsCount = viewModel.NeedGD;
            Publish(cmd_consumeCoin);
        }

        public override void SetRemainTimeAndNeedGD(CompoundItemViewModel viewModel)
        {
            int realTime = DataService.instance.GetCRemainTime();
            viewModel.NeedTime = realTime >= 0 ? realTime : 0;
            int needDiamond = GetNeedDiamond(viewModel.NeedTime);
            if (viewModel.NeedGD != needDiamond) viewModel.NeedGD = needDiamond;
            // Registers a timer action under the key "CompoundC" on timeService. Each run re-reads
            // C's remaining time, clamps it, recomputes the cost, and returns true once NeedTime
            // is 0 or less and false otherwise. The second callback is empty.
            timeService.AddTimerAction("CompoundC", new TimerAction(() => {
                int realTime1 = DataService.instance.GetCRemainTime();
                viewModel.NeedTime = realTime1 >= 0 ? realTime1 : 0;
                int needDiamond1 = GetNeedDiamond(viewModel.NeedTime);
                if (viewModel.NeedGD != needDiamond1) viewModel.NeedGD = needDiamond1;
                if (viewModel.NeedTime <= 0) return true;
                return false;
            }, () => {
                
            }));
        }

        public override void AddPropData(CompoundItemViewModel viewModel)
        {
            base.AddPropData(viewModel);

            // The claim event is published immediately with the explorer count, inside the base
            // class's one-second delayed call.
            var propData = new Dictionary<string, string>();
            propData.Add("Lighthouse", "" + dataService.CurrentGradeInfo.p_explorer);
            var cmd = new PlayerEventCommand();

            cmd.itemToEvent = EventItem.OnClaimLighthouse;
            cmd.attributes = propData;
            Publish(cmd);
        }

        public override void ClickGetItemCmd(CompoundItemViewModel viewModel)
        {
            base.ClickGetItemCmd(viewModel);          
        }
    }
}
