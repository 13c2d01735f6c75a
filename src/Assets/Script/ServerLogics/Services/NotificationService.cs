namespace RenleDor.AEX
{
	public class NotificationService
	{
		/// <summary>
		/// 已经提示过网络错误
		/// </summary>
		public static bool error_already;
	}
}
