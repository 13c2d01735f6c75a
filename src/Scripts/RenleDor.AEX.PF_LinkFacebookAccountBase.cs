using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_LinkFacebookAccount.
	/// </summary>
	public class PF_LinkFacebookAccountBase
	{
		//引数付きのCallback

		private Action<string> _SuccessCallback;
		private Action<string, int> _FailureCallback;

		public PF_LinkFacebookAccountBase ()
		{
		}

		#region Callback

		public Action<string> SuccessCallback {
			get { return _SuccessCallback; }
			set { _SuccessCallback = value; }
		}

		/// <summary>
		/// The failure callback.
		/// errorMessage, errorResult
		/// </summary>
		public Action<string, int> FailureCallback {
			get { return _FailureCallback; }
			set { _FailureCallback = value; }
		}

		#endregion
	}
}
