/*
 * Holds an ObjectKey string with success and failure delegates that take one string each. The key
 * is stored verbatim, without trimming or validation. All three members start null, so each must
 * be set before use.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of S3_DownloadRecFile.
	/// </summary>
	public class S3_DownloadRecFileBase
	{
		//引数付きのCallback

		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;
		private string _ObjectKey;

		public S3_DownloadRecFileBase ()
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

		public string ObjectKey {
			get { return _ObjectKey; }
			set { _ObjectKey = value; }
		}

		#endregion
	}
}
