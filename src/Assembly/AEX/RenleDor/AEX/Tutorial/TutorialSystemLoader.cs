//-------------------------------------
// this class is generated automatically
//-------------------------------------
namespace RenleDor.AEX
{
	public class TutorialSystemLoader : TutorialSystemLoaderBase
	{
		
		public override void Load()
		{
			base.Load();
		}
	}
}
