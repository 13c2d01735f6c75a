/*
 * Holds two PlayFab-typed delegates: one receives a PlayFab.ClientModels.GetAccountInfoResult and
 * the other a PlayFab.PlayFabError. No request fields are kept here, and both delegates start null
 * until a caller assigns them.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_GetAccountInfo.
	/// </summary>
	public class PF_GetAccountInfoBase
	{
		//引数付きのCallback

		private Action<PlayFab.ClientModels.GetAccountInfoResult> _ResultCallback;
		private Action<PlayFab.PlayFabError> _ErrorCallback;

		public PF_GetAccountInfoBase ()
		{
		}

		#region Callback

		public Action<PlayFab.ClientModels.GetAccountInfoResult> ResultCallback {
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
