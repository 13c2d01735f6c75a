/*
 * Overrides GetGValue with the user's GCPower from DataService and Compound3NeedPower with
 * GetCompoundNeedPower(2), both looked up again on every access.
 */
using uFrame.Kernel;

namespace RenleDor.AEX
{
    public class CompoundCItemViewModel : CompoundCItemViewModelBase
    {
        public CompoundCItemViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {

        }

        public override int GetGValue
        {
            get
            {
                return DataService.instance.UserCommonInfo.GCPower;
            }
        }

        public override int Compound3NeedPower
        {
            get
            {
                // Index 2 here; the A and B variants use 0 and 1.
                return DataService.instance.GetCompoundNeedPower(2);
            }
        }



    }
}
