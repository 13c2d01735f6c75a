/*
 * Holds one delegate that receives an RP_CommandStatus value. It starts null, and nothing in this
 * type invokes it.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of RP_PayForResume.
	/// </summary>
	public class RP_PayForResumeBase
	{
		//引数付きのCallback

		private Action<RP_CommandStatus> _Callback;

		public RP_PayForResumeBase ()
		{
		}

		#region Callback

		public Action<RP_CommandStatus> Callback {
			get { return _Callback; }
			set { _Callback = value; }
		}

		#endregion
	}
}
