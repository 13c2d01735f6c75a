/*
 * Holds a DisplayName string together with success and failure delegates that each take one
 * string. No length, emptiness or null check is applied, so an empty or null name is stored
 * unchanged. Both delegates are null until set.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of D_UpdateDisplayName.
	/// </summary>
	public class D_UpdateDisplayNameBase
	{
		//引数付きのCallback

		private string _DisplayName;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public D_UpdateDisplayNameBase ()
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
