namespace RenleDor.AEX
{
	/// <summary>
	/// Base of IntroFinishedEvent.
	/// </summary>
	public class IntroFinishedEventBase
	{
		public IntroFinishedEventBase ()
		{
		}
	}
}
