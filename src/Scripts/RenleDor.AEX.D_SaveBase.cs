/*
 * Holds only a success and a failure callback, each an Action<string> behind a plain property;
 * unset callbacks stay null.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of D_Save.
	/// </summary>
	public class D_SaveBase
	{
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public D_SaveBase ()
		{
		}

		#region Callback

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
