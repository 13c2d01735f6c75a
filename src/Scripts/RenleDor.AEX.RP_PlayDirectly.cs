/*
 * Subclass of RP_PlayDirectlyBase adding nothing beyond an empty constructor.
 */
namespace RenleDor.AEX
{
	public class RP_PlayDirectly : RP_PlayDirectlyBase
	{
		public RP_PlayDirectly ()
		{
		}
	}
}
