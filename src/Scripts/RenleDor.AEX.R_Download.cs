/*
 * Adds nothing to R_DownloadBase beyond an empty public constructor.
 */
namespace RenleDor.AEX
{
	public class R_Download : R_DownloadBase
	{
		public R_Download ()
		{
		}
	}
}
