/*
 * Adds nothing to R_LoadSmartBase; its constructor body is empty.
 */
namespace RenleDor.AEX
{
	public class R_LoadSmart : R_LoadSmartBase
	{
		public R_LoadSmart ()
		{
		}
	}
}
