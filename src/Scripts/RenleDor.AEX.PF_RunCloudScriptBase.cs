/*
 * Holds two strings, ActionId and ParamsEncoded, with success and failure delegates taking one
 * string each. ParamsEncoded is kept as an opaque string that nothing here builds, parses or
 * checks. Every member starts null.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of PF_RunCloudScript.
	/// </summary>
	public class PF_RunCloudScriptBase
	{
		//引数付きのCallback

		private string _ActionId;
		private string _ParamsEncoded;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public PF_RunCloudScriptBase ()
		{
		}

		#region Callback

		public string ActionId {
			get { return _ActionId; }
			set { _ActionId = value; }
		}

		public string ParamsEncoded {
			get { return _ParamsEncoded; }
			set { _ParamsEncoded = value; }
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
