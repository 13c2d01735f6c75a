/*
 * Stores a username and a password as strings, a callback for a PlayFab LoginResult and one for a
 * PlayFabError. Every property reads and writes its field without checks, so all four start null
 * and any string, empty included, is kept as given.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_LoginWithPlayFab.
	/// </summary>
	public class PF_LoginWithPlayFabBase
	{
		private string _Username;
		private string _Password;
		private Action<PlayFab.ClientModels.LoginResult> _ResultCallback;
		private Action<PlayFab.PlayFabError> _ErrorCallback;

		public PF_LoginWithPlayFabBase ()
		{
		}

		#region Callback

		public string Username {
			get { return _Username; }
			set { _Username = value; }
		}

		public string Password {
			get { return _Password; }
			set { _Password = value; }
		}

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
