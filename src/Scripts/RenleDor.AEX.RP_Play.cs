/*
 * Adds nothing to RP_PlayBase; its constructor body is empty.
 */
namespace RenleDor.AEX
{
	public class RP_Play : RP_PlayBase
	{
		public RP_Play ()
		{
		}
	}
}
