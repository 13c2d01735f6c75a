/*
 * Carries two delegates, one with no arguments and one taking a bool. Both start null and are
 * stored as assigned.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of F_Init.
	/// </summary>
	public class F_InitBase
	{
		private Action _OnInitComplete;
		private Action<bool> _OnHideUnity;

		public F_InitBase ()
		{
		}

		#region Callback

		public Action OnInitComplete {
			get { return _OnInitComplete; }
			set { _OnInitComplete = value; }
		}

		public Action<bool> OnHideUnity {
			get { return _OnHideUnity; }
			set { _OnHideUnity = value; }
		}

		#endregion
	}
}
