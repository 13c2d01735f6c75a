/*
 * Subclass of R_LoadBase with only an empty constructor added.
 */
namespace RenleDor.AEX
{
	public class R_Load : R_LoadBase
	{
		public R_Load ()
		{
		}
	}
}
