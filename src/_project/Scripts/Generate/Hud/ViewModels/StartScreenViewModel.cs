/*
 * Extends the generated start-screen view model with DataService, TIIService and MenuService
 * dependencies, which are marked for uFrame injection. It also adds plain, unbound fields for the
 * stage id, three max-value counters and two bool flags.
 */
using uFrame.IOC;

namespace RenleDor.AEX
{
    public class StartScreenViewModel : StartScreenViewModelBase
    {
        [Inject]
        public DataService DataService;

        [Inject]
        public TIIService tiiService;

        [Inject]
        public MenuService menuService;

        public string StageId;

        public int GAPropMaxValue;

        public int GBPropMaxValue;

        public int GCPropMaxValue;

        public bool IsS;

        public bool IsGreatS;

        public StartScreenViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) { }
    }
}
