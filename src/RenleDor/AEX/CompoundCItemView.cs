using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.MVVM.Bindings;
using uFrame.IOC;
using uFrame.Attributes;
using UniRx;
using PathologicalGames;

namespace RenleDor.AEX
{
	/// <summary>
	/// A view that supports overriding binding and control configuration
	/// </summary>
	public class CompoundCItemView : CompoundCItemViewBase
	{
		protected override void InitializeViewModel (uFrame.MVVM.ViewModel model)
		{
			base.InitializeViewModel (model);
		}

		public override void Bind ()
		{
			base.Bind ();
		}

	}
}
