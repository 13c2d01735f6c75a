/*
 * Keeps a callback for a PlayFab GetPlayerCombinedInfoResult and one for a PlayFabError behind
 * plain properties. The empty constructor leaves both null, so a caller must check either one
 * before invoking it.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_GetUserCombinedInfo_CommonData.
	/// </summary>
	public class PF_GetUserCombinedInfo_CommonDataBase
	{
		private Action<PlayFab.ClientModels.GetPlayerCombinedInfoResult> _ResultCallback;
		private Action<PlayFab.PlayFabError> _ErrorCallback;

		public PF_GetUserCombinedInfo_CommonDataBase ()
		{
		}

		#region Callback

		public Action<PlayFab.ClientModels.GetPlayerCombinedInfoResult> ResultCallback {
			get { return _ResultCallback; }
			set { _ResultCallback = value; }
		}

		public Action<PlayFab.PlayFabError> ErrorCallback {
			get { return _ErrorCallback; }
			set { _ErrorCallback = value; }
		}

		#endregion
	}
}
