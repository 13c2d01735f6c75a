/*
 * Adds nothing to T_SetTimeDifferenceBase; the constructor body is empty.
 */
namespace RenleDor.AEX
{
	public class T_SetTimeDifference : T_SetTimeDifferenceBase
	{
		public T_SetTimeDifference ()
		{
		}
	}
}
