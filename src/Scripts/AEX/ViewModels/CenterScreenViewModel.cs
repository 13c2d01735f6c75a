/*
 * Extends the generated center-screen view model with an injected TIIService, a current screen
 * type, a save-on-close flag and a fixed sibling index.
 */
using RenleDor.AEX;
using uFrame.Kernel;
using uFrame.IOC;
using UniRx;

namespace RenleDor.AEX {
    public class CenterScreenViewModel : CenterScreenViewModelBase {

        [Inject]
        public TIIService tiiService;


        public System.Type CurrentScreenType;

        public bool ShouldSaveWhenClose;

        public CenterScreenViewModel(IEventAggregator aggregator) : base(aggregator) {
        }

        /// <summary>
        /// The getter always returns 6, whatever was set; the setter still forwards to the base.
        /// </summary>
        public override int SiblingIndex {
            get {
                return 6;
            }
            set {
                base.SiblingIndex = value;
            }
        }
    }
}
