/*
 * Keeps a callback for a PlayFab GetTitleDataResult and one for a PlayFabError. Both properties
 * pass straight to their fields, which stay null until assigned because the constructor sets
 * nothing.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_GetTitleData.
	/// </summary>
	public class PF_GetTitleDataBase
	{
		private Action<PlayFab.ClientModels.GetTitleDataResult> _ResultCallback;
		private Action<PlayFab.PlayFabError> _ErrorCallback;

		public PF_GetTitleDataBase ()
		{
		}

		#region Callback

		public Action<PlayFab.ClientModels.GetTitleDataResult> ResultCallback {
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
