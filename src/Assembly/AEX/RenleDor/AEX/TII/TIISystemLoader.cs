//-------------------------------------
// this class is generated automatically
//-------------------------------------
using RenleDor.AEX;
using uFrame.Attributes;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;

namespace RenleDor.AEX
{
	public class TIISystemLoader : TIISystemLoaderBase
	{
		
		/// <summary>
		/// Only defers to the base Load, which does all the registrations; anything added after
		/// that call runs once they are done.
		/// </summary>
		public override void Load()
		{
			base.Load();
		}
	}
}
