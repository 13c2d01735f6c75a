/*
 * Load runs the base menu system loader and adds nothing further.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX {
    public class MenuSystemLoader : MenuSystemLoaderBase {
        public override void Load() {
            base.Load();
        }
    }
}
