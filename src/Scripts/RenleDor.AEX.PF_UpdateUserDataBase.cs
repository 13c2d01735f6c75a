/*
 * Stores a string-to-string dictionary named Change, an IsSet flag, a PlayFab UserDataPermission
 * value, and success and failure callbacks taking a string. Each sits behind a plain property.
 */
using System;
using System.Collections.Generic;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_UpdateUserData.
	/// </summary>
	public class PF_UpdateUserDataBase
	{
		/// <summary>
		/// The setter keeps the reference, not a copy, so later edits to the dictionary passed in
		/// show through Change.
		/// </summary>
		private Dictionary<string, string> _Change;
		private bool _IsSet;
		private PlayFab.ClientModels.UserDataPermission _Permission;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public PF_UpdateUserDataBase ()
		{
		}

		#region Callback

		public Dictionary<string, string> Change {
			get { return _Change; }
			set { _Change = value; }
		}

		public bool IsSet {
			get { return _IsSet; }
			set { _IsSet = value; }
		}

		public PlayFab.ClientModels.UserDataPermission Permission {
			get { return _Permission; }
			set { _Permission = value; }
		}

		public Action<string> SuccessCallback {
			get { return _SuccessCallback; }
			set { _SuccessCallback = value; }
		}

		public Action<string> FailureCallback {
			get { return _FailureCallback; }
			set { _FailureCallback = value; }
		}

		#endregion
	}
}
