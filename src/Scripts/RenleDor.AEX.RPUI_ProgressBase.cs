/*
 * Holds one float Percent, defaulting to 0, with no clamp to any range.
 */
namespace RenleDor.AEX
{
	/// <summary>
	/// Base of RPUI_Progress.
	/// </summary>
	public class RPUI_ProgressBase
	{
		private float _Percent;

		public RPUI_ProgressBase ()
		{
		}

		#region Callback

		public float Percent {
			get { return _Percent; }
			set { _Percent = value; }
		}

		#endregion
	}
}
