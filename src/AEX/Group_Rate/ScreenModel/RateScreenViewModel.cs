/*
 * Adds to MenuCommonScreenViewModel two WProperty fields, a float and a bool, both created at
 * construction. There are no commands and no serialization.
 */
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX {
    public class RateScreenViewModel : MenuCommonScreenViewModel {
        public WProperty<float> StarsRateProp = new WProperty<float>();

        public WProperty<bool> ShowRateText = new WProperty<bool>();

        public RateScreenViewModel(IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
