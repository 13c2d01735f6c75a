namespace RenleDor.AEX
{
	/// <summary>
	/// Base of LoadingProgressEvent.
	/// </summary>
	public class LoadingProgressEventBase
	{
		public LoadingProgressEventBase ()
		{
		}
	}
}
