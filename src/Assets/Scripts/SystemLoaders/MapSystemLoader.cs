/*
 * A loader that keeps MapSystemLoaderBase's registrations unchanged; Load only calls the base.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;


namespace RenleDor.AEX
{
	public class MapSystemLoader : MapSystemLoaderBase
	{
		public override void Load()
		{
			base.Load();
		}
	}
}
