/*
 * A data holder with a statistic name, a count limit and two Action<string> callbacks for success
 * and failure, each behind a plain get/set property with no checks. The count property is named
 * MaxResultsCount here, while the friend leaderboard holder uses MaxResultCount, so code shared
 * between the two cannot use one property name.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_GetLeaderboardAroundCurrentUser.
	/// </summary>
	public class PF_GetLeaderboardAroundCurrentUserBase
	{
		private string _StatisticName;
		private int _MaxResultsCount;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public PF_GetLeaderboardAroundCurrentUserBase ()
		{
		}

		#region Callback

		public string StatisticName {
			get { return _StatisticName; }
			set { _StatisticName = value; }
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
