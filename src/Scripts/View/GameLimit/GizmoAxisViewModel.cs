/*
 * Concrete gizmo axis view model; only forwards the event aggregator.
 */
namespace RenleDor.AEX
{


    public class GizmoAxisViewModel : GizmoAxisViewModelBase
    {

        public GizmoAxisViewModel(uFrame.Kernel.IEventAggregator aggregator) : base(aggregator) { }
    }
}
