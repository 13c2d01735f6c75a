/*
 * Carries only a success delegate and a failure delegate, each taking one string. No request
 * fields are held, and both delegates are null until assigned.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of D_GetFriendsList.
	/// </summary>
	public class D_GetFriendsListBase
	{
		//引数付きのCallback

		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public D_GetFriendsListBase ()
		{
		}

		#region Callback

		public Action<string> SuccessCallback {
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

		#endregion
	}
}
