/*
 * Keeps a success and a failure callback, each taking a string, behind plain properties. The empty
 * constructor leaves both null.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_Go.
	/// </summary>
	public class PF_GoBase
	{
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public PF_GoBase ()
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
