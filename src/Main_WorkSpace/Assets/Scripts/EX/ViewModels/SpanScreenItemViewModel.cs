/*
 * Concrete type that adds nothing to the base's wrappers or serialization.
 */
using uFrame.Kernel;

namespace RenleDor.AEX
{
    public class SpanScreenItemViewModel : SpanScreenItemViewModelBase
    {
        public SpanScreenItemViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
