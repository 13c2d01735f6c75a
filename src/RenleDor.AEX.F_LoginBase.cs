using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of F_Login.
	/// </summary>
	public class F_LoginBase
	{
		//引数付きのCallback

		private Action<string> _LoginCallback;
		private Action<string> _ErrorCallback;

		public F_LoginBase ()
		{
		}

		#region Callback

		public Action<string> LoginCallback {
			get { return _LoginCallback; }
			set { _LoginCallback = value; }
		}

		/// <summary>
		/// The failure callback.
		/// errorMessage
		/// </summary>
		public Action<string> ErrorCallback {
			get { return _ErrorCallback; }
			set { _ErrorCallback = value; }
		}

		#endregion
	}
}
