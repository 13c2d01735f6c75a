/*
 * Carries a StageId and a string Data payload with success and failure delegates that each take
 * one string. Data is held as a string, unlike the Stream in S3_UploadRecFileBase. All four
 * members start null.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of D_UploadRec.
	/// </summary>
	public class D_UploadRecBase
	{
		//引数付きのCallback

		private string _StageId;
		private string _Data;
		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;

		public D_UploadRecBase ()
		{
		}

		#region Callback

		public string StageId {
			get { return _StageId; }
			set { _StageId = value; }
		}

		public string Data {
			get { return _Data; }
			set { _Data = value; }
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
