namespace RenleDor.AEX
{
	/// <summary>
	/// Base of RP_Resume.
	/// </summary>
	public class RP_ResumeBase
	{
		public RP_ResumeBase ()
		{
		}
	}
}
