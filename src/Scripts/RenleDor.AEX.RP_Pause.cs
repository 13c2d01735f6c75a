/*
 * Adds nothing to RP_PauseBase beyond an empty public constructor.
 */
namespace RenleDor.AEX
{
	public class RP_Pause : RP_PauseBase
	{
		public RP_Pause ()
		{
		}
	}
}
