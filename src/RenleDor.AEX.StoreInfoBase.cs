namespace RenleDor.AEX
{
	/// <summary>
	/// Base of StoreInfo.
	/// </summary>
	public class StoreInfoBase
	{
		public StoreInfoBase ()
		{
		}
	}
}
