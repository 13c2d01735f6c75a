namespace RenleDor.AEX
{
	/// <summary>
	/// Base of T_SetTimeDifference.
	/// </summary>
	public class T_SetTimeDifferenceBase
	{
		public T_SetTimeDifferenceBase ()
		{
		}
	}
}
