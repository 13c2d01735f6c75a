/*
 * Holds StageId and PlayFabId strings, a success delegate taking two strings and a failure
 * delegate taking one. Any handler assigned to SuccessCallback must match Action<string, string>,
 * unlike the single-string success delegates in most neighbouring types. All members start null.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of D_GetUserData_UserStatInfo.
	/// </summary>
	public class D_GetUserData_UserStatInfoBase
	{
		//引数付きのCallback

		private Action<string, string> _SuccessCallback;
		private Action<string> _FailureCallback;
		private string _StageId;
		private string _PlayFabId;

		public D_GetUserData_UserStatInfoBase ()
		{
		}

		#region Callback

		public Action<string, string> SuccessCallback {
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

		public string StageId {
			get { return _StageId; }
			set { _StageId = value; }
		}

		public string PlayFabId {
			get { return _PlayFabId; }
			set { _PlayFabId = value; }
		}

		#endregion
	}
}
