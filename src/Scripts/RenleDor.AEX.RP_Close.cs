/*
 * Adds nothing to RP_CloseBase; the constructor body is empty.
 */
namespace RenleDor.AEX
{
	public class RP_Close : RP_CloseBase
	{
		public RP_Close ()
		{
		}
	}
}
