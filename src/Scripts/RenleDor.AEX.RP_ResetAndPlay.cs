/*
 * Adds nothing to RP_ResetAndPlayBase; the constructor is empty.
 */
namespace RenleDor.AEX
{
	public class RP_ResetAndPlay : RP_ResetAndPlayBase
	{
		public RP_ResetAndPlay ()
		{
		}
	}
}
