/*
 * Holds an integer StageId with success and failure delegates that each take one string. StageId
 * defaults to 0, which is stored like any other value, and both delegates are null until set.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of R_Upload.
	/// </summary>
	public class R_UploadBase
	{
		//引数付きのCallback

		private int _StageId;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public R_UploadBase ()
		{
		}

		#region Callback

		public int StageId {
			get { return _StageId; }
			set { _StageId = value; }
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
