/*
 * Holds a result delegate for PlayFab.ClientModels.GetUserDataResult, an error delegate for
 * PlayFab.PlayFabError, a RequestKeys list and a PlayFabId string. All four start null.
 */
using System;
using System.Collections.Generic;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_GetUserData.
	/// </summary>
	public class PF_GetUserDataBase
	{
		//引数付きのCallback

		private Action<PlayFab.ClientModels.GetUserDataResult> _ResultCallback;
		private Action<PlayFab.PlayFabError> _ErrorCallback;
		/// <summary>
		/// The setter keeps the caller's List reference, so keys added or removed on that list
		/// afterwards change what RequestKeys returns.
		/// </summary>
		private List<string> _RequestKeys;
		private string _PlayFabId;

		public PF_GetUserDataBase ()
		{
		}

		#region Callback

		public Action<PlayFab.ClientModels.GetUserDataResult> ResultCallback {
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

		public List<string> RequestKeys {
			get { return _RequestKeys; }
			set { _RequestKeys = value; }
		}

		public string PlayFabId {
			get { return _PlayFabId; }
			set { _PlayFabId = value; }
		}

		#endregion
	}
}
