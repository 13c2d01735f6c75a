/*
 * Stores a statistic name, a start position, a maximum results count, and success and failure
 * callbacks that take a string. Each property reads and writes its field with no checks.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_GetLeaderboard.
	/// </summary>
	public class PF_GetLeaderboardBase
	{
		private string _StatisticName;
		private int _StartPosition;
		private int _MaxResultsCount;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		/// <summary>
		/// Sets nothing, so the name and callbacks start null and both counts start at 0.
		/// </summary>
		public PF_GetLeaderboardBase ()
		{
		}

		#region Callback

		public string StatisticName {
			get { return _StatisticName; }
			set { _StatisticName = value; }
		}

		public int StartPosition {
			get { return _StartPosition; }
			set { _StartPosition = value; }
		}

		public int MaxResultsCount {
			get { return _MaxResultsCount; }
			set { _MaxResultsCount = value; }
		}

		public Action<string> SuccessCallback {
			get { return _SuccessCallback; }
			set { _SuccessCallback = value; }
		}

		public Action<string> FailureCallback {
			get { return _FailureCallback; }
			set { _FailureCallback = value; }
		}

		#endregion
	}
}
