/*
 * Carries a delegate receiving a PlayFab.ClientModels.GetFriendsListResult and one receiving a
 * PlayFab.PlayFabError. No request inputs are stored. Both delegates default to null, so a caller
 * has to test them before invoking.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_GetFriendsList.
	/// </summary>
	public class PF_GetFriendsListBase
	{
		//引数付きのCallback

		private Action<PlayFab.ClientModels.GetFriendsListResult> _ResultCallback;
		private Action<PlayFab.PlayFabError> _ErrorCallback;

		public PF_GetFriendsListBase ()
		{
		}

		#region Callback

		public Action<PlayFab.ClientModels.GetFriendsListResult> ResultCallback {
			get { return _ResultCallback; }
			set { _ResultCallback = value; }
		}

		/// <summary>
		/// The failure callback.
		/// </summary>
		public Action<PlayFab.PlayFabError> ErrorCallback {
			get { return _ErrorCallback; }
			set { _ErrorCallback = value; }
		}

		#endregion
	}
}
