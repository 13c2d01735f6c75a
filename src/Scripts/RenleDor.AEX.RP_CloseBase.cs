namespace RenleDor.AEX
{
	/// <summary>
	/// Base of RP_Close.
	/// </summary>
	public class RP_CloseBase
	{
		public RP_CloseBase ()
		{
		}
	}
}
