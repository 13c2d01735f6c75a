using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using RenleDor.AEX;


namespace RenleDor.AEX
{
	public class GameSystemLoader : GameSystemLoaderBase
	{
		//All codegen files are generated to GameSystemLoader.Generated.cs
		//You should put logic and extended code in this file

		public override void Load()
		{
			base.Load();
		}
	}
}
