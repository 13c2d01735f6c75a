/*
 * Adds nothing to R_SaveBase beyond an empty public constructor.
 */
namespace RenleDor.AEX
{
	public class R_Save : R_SaveBase
	{
		public R_Save ()
		{
		}
	}
}
