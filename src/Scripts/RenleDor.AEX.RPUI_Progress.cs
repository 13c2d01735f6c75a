/*
 * Subclass of RPUI_ProgressBase with no members beyond an empty constructor.
 */
namespace RenleDor.AEX
{
	public class RPUI_Progress : RPUI_ProgressBase
	{
		public RPUI_Progress ()
		{
		}
	}
}
