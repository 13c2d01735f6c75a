/*
 * Keeps two callbacks, one for a PlayFab LoginResult and one for a PlayFabError, each behind a
 * property that reads and writes its field. Both start null.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_LoginWithDeviceId.
	/// </summary>
	public class PF_LoginWithDeviceIdBase
	{
		private Action<PlayFab.ClientModels.LoginResult> _ResultCallback;
		private Action<PlayFab.PlayFabError> _ErrorCallback;

		public PF_LoginWithDeviceIdBase ()
		{
		}

		#region Callback

		public Action<PlayFab.ClientModels.LoginResult> ResultCallback {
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
