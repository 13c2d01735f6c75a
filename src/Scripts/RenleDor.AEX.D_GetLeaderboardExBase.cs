/*
 * Holds the inputs for a request whose success delegate receives a List of LeaderboardEntry: a
 * StageId string plus StartPosition and MaxResultCount integers. A failure delegate receives a
 * string instead. Both delegates and StageId start null.
 */
using System;
using System.Collections.Generic;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of D_GetLeaderboardEx.
	/// </summary>
	public class D_GetLeaderboardExBase
	{
		//引数付きのCallback

		private Action<List<LeaderboardEntry>> _SuccessCallback;
		private Action<string> _FailureCallback;
		/// <summary>
		/// Both integers default to 0 and have no range check, so a negative start or a zero count
		/// is stored as given.
		/// </summary>
		private int _StartPosition;
		private int _MaxResultCount;
		private string _StageId;

		public D_GetLeaderboardExBase ()
		{
		}

		#region Callback

		public Action<List<LeaderboardEntry>> SuccessCallback {
			get { return _SuccessCallback; }
			set { _SuccessCallback = value; }
		}

		/// <summary>
		/// The failure callback.
		/// </summary>
		public Action<string> FailureCallback {
			get { return _FailureCallback; }
			set { _FailureCallback = value; }
		}

		public int StartPosition {
			get { return _StartPosition; }
			set { _StartPosition = value; }
		}

		public int MaxResultCount {
			get { return _MaxResultCount; }
			set { _MaxResultCount = value; }
		}

		public string StageId {
			get { return _StageId; }
			set { _StageId = value; }
		}

		#endregion
	}
}
