/*
 * Subclass of RP_ResumeBase with no members beyond an empty constructor.
 */
namespace RenleDor.AEX
{
	public class RP_Resume : RP_ResumeBase
	{
		public RP_Resume ()
		{
		}
	}
}
