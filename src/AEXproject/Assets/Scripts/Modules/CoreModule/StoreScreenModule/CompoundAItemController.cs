/*
 * Binds the A variant of the compound item to its own slice of user data and to CompoundManager's
 * A events. It overrides the base hooks so the shared compound flow reads and writes the GA fields
 * (power, size, start time, prop count) and A's remaining time. The reward count comes from the
 * grade's ticket value. It also publishes ticket-specific analytics and diamond-consumption
 * commands. InitAfterBindCmd subscribes to the manager's A events so remaining time and diamond
 * cost stay current on the view model.
 */
using System;
using UnityEngine;
using UniRx;
using System.Collections.Generic;
using uFrame.MVVM;
using Newtonsoft.Json.Linq;

namespace RenleDor.AEX
{
    public class CompoundAItemController : CompoundAItemControllerBase
    {

        public CompoundAItemController()
        {
        }

        public override void InitializeCompoundAItem(CompoundAItemViewModel viewModel)
        {
            base.InitializeCompoundAItem(viewModel);
        }

        public override void InitAfterBindCmd(CompoundItemViewModel viewModel)
        {
            base.InitAfterBindCmd(viewModel);
            // Negative remaining time is clamped to 0 before the cost is derived. NeedGD is
            // assigned only when it differs, so an unchanged cost raises no property change; for
            // example, -3 seconds becomes NeedTime 0.
            CompoundManager.Instance.CompoundARemainTimeChanged += (time) =>
            {
                int realTime = time;
                viewModel.NeedTime = realTime >= 0 ? realTime : 0;
                int needDiamond = GetNeedDiamond(viewModel.NeedTime);
                if (viewModel.NeedGD != needDiamond) viewModel.NeedGD = needDiamond;
            };
            // When compounding stops, the speed-up cost is reset to 0 before the state is
            // recomputed.
            CompoundManager.Instance.CompoundAStateChanged += (isCompounding) =>
            {
                if(!isCompounding) viewModel.NeedGD = 0;
                SetCompoundItemState(viewModel);
            };
        }

        public override void SetEventCompoundState(bool isCompound)
        {
            base.SetEventCompoundState(isCompound);
            // Forwards the compound state to the manager's A handler.
            CompoundManager.Instance.WhenCompoundAStateChanged(isCompound);
        }

        public override void SetDataCompoundStartTime(string time)
        {
            base.SetDataCompoundStartTime(time);
            dataService.UserCommonInfo.GACreateStartTime = time;
        }

        public override void SetDataGSize(int size)
        {
            base.SetDataGSize(size);
            dataService.UserCommonInfo.GASize = size;
        }

        public override void SetDataGPower(int power)
        {
            base.SetDataGPower(power);
            // Subtracts instead of assigning: the power spent on a compound is deducted from the
            // stored total, so 120 stored with 100 spent leaves 20.
            dataService.UserCommonInfo.GAPower -= power;
        }

        public override void SetRemainTimeAndNeedGD(CompoundItemViewModel viewModel)
        {
            // Reads A's remaining time once with the same clamp and cost rule as the event
            // handler; no repeating timer is registered here.
            int realTime = DataService.instance.GetARemainTime();
            viewModel.NeedTime = realTime >= 0 ? realTime : 0;
            int needDiamond = GetNeedDiamond(viewModel.NeedTime);
            if (viewModel.NeedGD != needDiamond) viewModel.NeedGD = needDiamond;
        }

        public override int GetGValue()
        {
            return dataService.UserCommonInfo.GAPower;
        }

        public override int GetGSize()
        {
            return dataService.UserCommonInfo.GASize;
        }

        public override int GetCompoundPropValue()
        {
            // A's reward count is the current grade's ticket value.
            return dataService.CurrentGradeInfo.p_ticket;
        }

        public override int GetRemainTime()
        {
            return DataService.instance.GetARemainTime();
        }

        public override void AddPropCountData(int count)
        {
            // Adds to the stored A prop count; the base AddPropData calls this only for size-3
            // compounds.
            dataService.UserCommonInfo.GA3 += count;
        }

        public override void PayCreateEvent(CompoundItemViewModel viewModel)
        {
            base.PayCreateEvent(viewModel);
            // Reports the diamond amount to analytics, then publishes the consumption with the
            // same NeedGD value.
            var diamondsCount = new Dictionary<string, string>();
            diamondsCount.Add("DiamondsCount", "" + viewModel.NeedGD);
            var cmd = new PlayerEventCommand();

            cmd.itemToEvent = EventItem.OnSpeedupTicket;
            cmd.attributes = diamondsCount;
            Publish(cmd);

            var cmd_consumeCoin = new ConsumeDiamondsCommand();
            cmd_consumeCoin.itemToConsume = ConsumeItem.TicketCompoundTime;
            cmd_consumeCoin.diamondsCount = viewModel.NeedGD;
            Publish(cmd_consumeCoin);
        }

        public override void AddPropData(CompoundItemViewModel viewModel)
        {
            base.AddPropData(viewModel);

            // Publishes the claim event one second after AddPropData runs. The base
            // ClickGetItemCmd already calls AddPropData one second after the click, so the event
            // comes about two seconds after the click.
            Observable.Timer(TimeSpan.FromSeconds(1.0)).Subscribe(_ =>
            {
                var propData = new Dictionary<string, string>();
                propData.Add("TicketCount", "" + dataService.CurrentGradeInfo.p_ticket);
                var cmd = new PlayerEventCommand();

                cmd.itemToEvent = EventItem.OnClaimTicket;
                cmd.attributes = propData;
                Publish(cmd);
            });
        }

        public override void ClickGetItemCmd(CompoundItemViewModel viewModel)
        {
            base.ClickGetItemCmd(viewModel);
        }
    }
}
