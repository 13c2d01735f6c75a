/*
 * Target-side loader that runs the shared friend registration unchanged.
 */
namespace RenleDor.AEX{
    public class FriendSystemLoader : FriendSystemLoaderBase {
        
		public override void Load() {
			base.Load();
		}
	}
}
