/*
 * Adds a plain CurrentLanguage field, which the base's Bind, Read, Write and FillProperties never
 * touch.
 */
namespace RenleDor.AEX
{
    public class ShopSubScreenViewModel : ShopSubScreenViewModelBase
    {
        public string CurrentLanguage;

        public ShopSubScreenViewModel(uFrame.Kernel.IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
