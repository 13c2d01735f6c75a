/*
 * A data holder with a stage id string, a UserStageStatInfo, a win flag and three callbacks: an
 * Action<int> named ConfirmHighScoreCallback, plus Action<string> success and failure callbacks.
 * Every property is a plain get/set over its field, so unset values stay null or false.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of D_FinishStage.
	/// </summary>
	public class D_FinishStageBase
	{
		private string _StageId;
		private UserStageStatInfo _UserStageStatInfo;
		private bool _IsWin;
		private Action<int> _ConfirmHighScoreCallback;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public D_FinishStageBase ()
		{
		}

		#region Callback

		public string StageId {
			get { return _StageId; }
			set { _StageId = value; }
		}

		public UserStageStatInfo UserStageStatInfo {
			get { return _UserStageStatInfo; }
			set { _UserStageStatInfo = value; }
		}

		public bool IsWin {
			get { return _IsWin; }
			set { _IsWin = value; }
		}

		public Action<int> ConfirmHighScoreCallback {
			get { return _ConfirmHighScoreCallback; }
			set { _ConfirmHighScoreCallback = value; }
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
