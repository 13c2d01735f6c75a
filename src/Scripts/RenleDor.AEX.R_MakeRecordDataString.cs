/*
 * Subclass of R_MakeRecordDataStringBase adding no members or behaviour.
 */
namespace RenleDor.AEX
{
	public class R_MakeRecordDataString : R_MakeRecordDataStringBase
	{
		public R_MakeRecordDataString ()
		{
		}
	}
}
