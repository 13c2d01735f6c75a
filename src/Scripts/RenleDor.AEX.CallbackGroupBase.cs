namespace RenleDor.AEX
{
	/// <summary>
	/// Base of CallbackGroup.
	/// </summary>
	public class CallbackGroupBase
	{
		public CallbackGroupBase ()
		{
		}
	}
}
