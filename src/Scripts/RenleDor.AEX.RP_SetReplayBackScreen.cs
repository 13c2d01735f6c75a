/*
 * Adds nothing to RP_SetReplayBackScreenBase; its constructor does nothing.
 */
namespace RenleDor.AEX
{
	public class RP_SetReplayBackScreen : RP_SetReplayBackScreenBase
	{
		public RP_SetReplayBackScreen ()
		{
		}
	}
}
