/*
 * Subclass of RP_SetSpeedBase adding nothing; the constructor is empty.
 */
namespace RenleDor.AEX
{
	public class RP_SetSpeed : RP_SetSpeedBase
	{
		public RP_SetSpeed ()
		{
		}
	}
}
