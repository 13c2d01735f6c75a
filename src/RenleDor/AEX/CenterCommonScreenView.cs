/*
 * Caches the container's Animator during Bind and clears its "OpenPanelSwitcher1" bool whenever
 * the screen deactivates. Bind needs ScreenUIContainer to be set already.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Attributes;

namespace RenleDor.AEX
{
	/// <summary>
	/// A view that supports overriding binding and control configuration
	/// </summary>
	public class CenterCommonScreenView : CenterCommonScreenViewBase
	{
		protected Animator animator;
		protected override void InitializeViewModel (uFrame.MVVM.ViewModel model)
		{
			base.InitializeViewModel (model);
		}
		public override void Bind ()
		{
			base.Bind ();
			animator = ScreenUIContainer.GetComponent<Animator> ();
		}
		public override void AfterBind ()
		{
			base.AfterBind ();
		}

		public override void IsActiveChanged (bool arg1)
		{
			base.IsActiveChanged (arg1);
			// The animator is skipped when there is none or when it is not yet initialized.
			if (!arg1 && animator != null && animator.isInitialized) {
				animator.SetBool ("OpenPanelSwitcher1", false);
			}
		}
	}
}
