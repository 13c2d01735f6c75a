using uFrame.Kernel;
using uFrame.Kernel.UI;

namespace RenleDor.AEX {
    public class InGameIncubatorSystemLoader : InGameIncubatorSystemLoaderBase {
        public override void Load()
        {
            base.Load();
        }
    }
}
