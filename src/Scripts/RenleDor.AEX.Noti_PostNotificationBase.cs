/*
 * Holds a Content string and two float timings, StartDelayTime and LastTime, all stored as given.
 * Nothing checks that the timings are non-negative, and both floats default to 0.
 */
namespace RenleDor.AEX
{
	/// <summary>
	/// Base of Noti_PostNotification.
	/// </summary>
	public class Noti_PostNotificationBase
	{
		private string _Content;
		private float _StartDelayTime;
		private float _LastTime;

		public Noti_PostNotificationBase ()
		{
		}

		#region Callback

		public string Content {
			get { return _Content; }
			set { _Content = value; }
		}
		public float StartDelayTime {
			get { return _StartDelayTime; }
			set { _StartDelayTime = value; }
		}
		public float LastTime {
			get { return _LastTime; }
			set { _LastTime = value; }
		}

		#endregion
	}
}
