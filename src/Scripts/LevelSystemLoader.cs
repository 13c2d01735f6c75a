/*
 * Loader that adds nothing to the base registration of the level system.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX {
    public class LevelSystemLoader : LevelSystemLoaderBase {
        public override void Load() {
            base.Load();
        }
    }
}
