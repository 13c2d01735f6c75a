/*
 * Holds an ObjectKey string, a Stream named Data, and success and failure delegates taking one
 * string each. All members start null and are kept exactly as assigned.
 */
using System;
using System.IO;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of S3_UploadRecFile.
	/// </summary>
	public class S3_UploadRecFileBase
	{
		//引数付きのCallback

		private Action<string> _SuccessCallback;
		private Action<string> _FailureCallback;
		private string _ObjectKey;
		/// <summary>
		/// The setter keeps the caller's Stream reference. This class never reads, rewinds or
		/// disposes it, so its position and lifetime stay with the caller.
		/// </summary>
		private Stream _Data;

		public S3_UploadRecFileBase ()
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

		public Stream Data {
			get { return _Data; }
			set { _Data = value; }
		}

		#endregion
	}
}
