/*
 * Adds nothing to S3_DownloadRecFileBase beyond an empty constructor.
 */
namespace RenleDor.AEX
{
	public class S3_DownloadRecFile : S3_DownloadRecFileBase
	{
		public S3_DownloadRecFile ()
		{
		}
	}
}
