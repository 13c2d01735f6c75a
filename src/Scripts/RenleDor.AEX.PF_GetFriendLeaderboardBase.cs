/*
 * A data holder with a statistic name, a maximum result count and two Action<string> callbacks for
 * success and failure. Every property is plain get/set with no range check, so an unset
 * MaxResultCount stays 0 and unset references stay null.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_GetFriendLeaderboard.
	/// </summary>
	public class PF_GetFriendLeaderboardBase
	{
		private string _StatisticName;
		private int _MaxResultCount;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public PF_GetFriendLeaderboardBase ()
		{
		}

		#region Callback

		public string StatisticName {
			get { return _StatisticName; }
			set { _StatisticName = value; }
		}

		public int MaxResultCount {
			get { return _MaxResultCount; }
			set { _MaxResultCount = value; }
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
