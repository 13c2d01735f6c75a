/*
 * Subclass of R_UploadBase with only an empty constructor added.
 */
namespace RenleDor.AEX
{
	public class R_Upload : R_UploadBase
	{
		public R_Upload ()
		{
		}
	}
}
