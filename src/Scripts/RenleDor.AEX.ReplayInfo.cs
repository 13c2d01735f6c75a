/*
 * Subclass of ReplayInfoBase that adds nothing; its constructor is empty.
 */
namespace RenleDor.AEX
{
	public class ReplayInfo : ReplayInfoBase
	{
		public ReplayInfo ()
		{
		}
	}
}
