/*
 * Holds a delegate receiving a PlayFab.ClientModels.LoginResult and one receiving a
 * PlayFab.PlayFabError. No login inputs are stored here, and both delegates are null until
 * assigned.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_LoginWithFacebook.
	/// </summary>
	public class PF_LoginWithFacebookBase
	{
		//引数付きのCallback

		private Action<PlayFab.ClientModels.LoginResult> _ResultCallback;
		private Action<PlayFab.PlayFabError> _ErrorCallback;

		public PF_LoginWithFacebookBase ()
		{
		}

		#region Callback

		public Action<PlayFab.ClientModels.LoginResult> ResultCallback {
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
