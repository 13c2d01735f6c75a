/*
 * Stores a DisplayName string beside a success delegate and a failure delegate, each receiving one
 * string. The name is kept verbatim, with no trimming, length limit or null check. All three
 * members are null until a caller sets them.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_UpdateUserTitleDisplayName.
	/// </summary>
	public class PF_UpdateUserTitleDisplayNameBase
	{
		//引数付きのCallback

		private string _DisplayName;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public PF_UpdateUserTitleDisplayNameBase ()
		{
		}

		#region Callback

		public string DisplayName {
			get { return _DisplayName; }
			set { _DisplayName = value; }
		}

		public Action<string> SuccessCallback {
			get { return _SuccessCallback; }
			set { _SuccessCallback = value; }
		}

		/// <summary>
		/// The failure callback.
		/// </summary>
		public Action<string> FailureCallback {
			get { return _FailureCallback; }
			set { _FailureCallback = value; }
		}

		#endregion
	}
}
