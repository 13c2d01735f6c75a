/*
 * Subclass of RP_LikeBase adding no members; its constructor does nothing.
 */
namespace RenleDor.AEX
{
	public class RP_Like : RP_LikeBase
	{
		public RP_Like ()
		{
		}
	}
}
