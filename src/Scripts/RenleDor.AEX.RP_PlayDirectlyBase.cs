/*
 * Holds a delegate receiving an RP_CommandStatus and two flags, IgnorePay and IsPreTutorial. Both
 * flags default to false, so a caller must set either one explicitly for it to read as true.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of RP_PlayDirectly.
	/// </summary>
	public class RP_PlayDirectlyBase
	{
		//引数付きのCallback

		private Action<RP_CommandStatus> _Callback;
		private bool _IgnorePay;
		private bool _IsPreTutorial;

		public RP_PlayDirectlyBase ()
		{
		}

		#region Callback

		public Action<RP_CommandStatus> Callback {
			get { return _Callback; }
			set { _Callback = value; }
		}

		public bool IgnorePay {
			get { return _IgnorePay; }
			set { _IgnorePay = value; }
		}

		public bool IsPreTutorial {
			get { return _IsPreTutorial; }
			set { _IsPreTutorial = value; }
		}

		#endregion
	}
}
