/*
 * A data holder with a PlayFabId string and success and failure callbacks, each taking a string.
 * Every property is plain get/set with no validation, and unset members stay null.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of D_RemoveFriend.
	/// </summary>
	public class D_RemoveFriendBase
	{
		private string _PlayFabId;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallabck;

		public D_RemoveFriendBase ()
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

		public Action<string> FailureCallabck {
			get { return _FailureCallabck; }
			set { _FailureCallabck = value; }
		}

		#endregion
	}
}
