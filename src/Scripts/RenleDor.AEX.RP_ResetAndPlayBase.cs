namespace RenleDor.AEX
{
	/// <summary>
	/// Base of RP_ResetAndPlay.
	/// </summary>
	public class RP_ResetAndPlayBase
	{
		public RP_ResetAndPlayBase ()
		{
		}
	}
}
