/*
 * Keeps a callback for a PlayFab ExecuteCloudScriptResult and one for a PlayFabError. Each
 * property only reads or writes its field, and both stay null until something assigns them.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_InitUserDataFirstTime.
	/// </summary>
	public class PF_InitUserDataFirstTimeBase
	{
		private Action<PlayFab.ClientModels.ExecuteCloudScriptResult> _ResultCallback;
		private Action<PlayFab.PlayFabError> _ErrorCallback;

		public PF_InitUserDataFirstTimeBase ()
		{
		}

		#region Callback

		public Action<PlayFab.ClientModels.ExecuteCloudScriptResult> ResultCallback {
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
