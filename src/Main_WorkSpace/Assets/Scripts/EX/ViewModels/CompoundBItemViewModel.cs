/*
 * Overrides GetGValue with the user's GBPower from DataService and Compound3NeedPower with
 * GetCompoundNeedPower(1), both looked up again on every access.
 */
using uFrame.Kernel;

namespace RenleDor.AEX
{
    public class CompoundBItemViewModel : CompoundBItemViewModelBase
    {
        public CompoundBItemViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {

        }

        public override int GetGValue
        {
            get
            {
                return DataService.instance.UserCommonInfo.GBPower;
            }
        }

        public override int Compound3NeedPower
        {
            get
            {
                // Index 1 here; the A and C variants use 0 and 2.
                return DataService.instance.GetCompoundNeedPower(1);
            }
        }

    }
}
