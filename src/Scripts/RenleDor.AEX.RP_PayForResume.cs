/*
 * Subclass of RP_PayForResumeBase with only an empty constructor added.
 */
namespace RenleDor.AEX
{
	public class RP_PayForResume : RP_PayForResumeBase
	{
		public RP_PayForResume ()
		{
		}
	}
}
