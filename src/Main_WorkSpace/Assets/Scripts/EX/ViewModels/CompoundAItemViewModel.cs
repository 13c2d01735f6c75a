/*
 * Overrides GetGValue with the user's GAPower from DataService and Compound3NeedPower with
 * GetCompoundNeedPower(0), both looked up again on every access.
 */
using uFrame.Kernel;

namespace RenleDor.AEX
{
    public class CompoundAItemViewModel : CompoundAItemViewModelBase
    {
        public CompoundAItemViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {

        }        

        public override int GetGValue
        {
            get
            {
                return DataService.instance.UserCommonInfo.GAPower;
            }
        }

        public override int Compound3NeedPower
        {
            get
            {
                // Index 0 goes with this variant; the B and C variants use 1 and 2.
                return DataService.instance.GetCompoundNeedPower(0);
            }
        }
    }
}
