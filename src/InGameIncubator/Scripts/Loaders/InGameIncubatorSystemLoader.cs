/*
 * Loads the incubator systems exactly as the base loader does and adds nothing.
 */
using uFrame.Kernel;

namespace RenleDor.AEX {
    public class InGameIncubatorSystemLoader : InGameIncubatorSystemLoaderBase {
        public override void Load()
        {
            base.Load();
        }
    }
}
