/*
 * Carries only a success delegate and a failure delegate, each taking one string, with no request
 * data of its own. Both are null until assigned, so any code invoking them must check first.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_CheckAndUpdateUserDataRevision.
	/// </summary>
	public class PF_CheckAndUpdateUserDataRevisionBase
	{
		//引数付きのCallback

		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public PF_CheckAndUpdateUserDataRevisionBase ()
		{
		}

		#region Callback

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
