namespace RenleDor.AEX
{
	/// <summary>
	/// Base of RPUI_Close.
	/// </summary>
	public class RPUI_CloseBase
	{
		public RPUI_CloseBase ()
		{
		}
	}
}
