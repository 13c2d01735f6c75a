/*
 * A data holder with a PlayFabId string and two Action<string> callbacks for success and failure.
 * Each property stores its value directly with no checks, and unset members stay null.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_AddFriend.
	/// </summary>
	public class PF_AddFriendBase
	{
		private string _PlayFabId;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public PF_AddFriendBase ()
		{
		}

		#region Callback

		public string PlayFabId {
			get { return _PlayFabId; }
			set { _PlayFabId = value; }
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
