/*
 * Subclass of S3_UploadRecFileBase with only an empty constructor added.
 */
namespace RenleDor.AEX
{
	public class S3_UploadRecFile : S3_UploadRecFileBase
	{
		public S3_UploadRecFile ()
		{
		}
	}
}
