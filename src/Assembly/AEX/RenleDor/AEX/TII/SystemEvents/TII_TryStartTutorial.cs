//-------------------------------------
// this class is generated automatically
//-------------------------------------
using RenleDor.AEX;
using uFrame.Attributes;
using UnityEngine;
using Invert.StateMachine;
using UniRx;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using DG.Tweening;

namespace RenleDor.AEX
{
	/// <summary>
	/// Empty subclass that only inherits the key and force values from TII_TryStartTutorialBase and
	/// adds no members of its own.
	/// </summary>
	public class TII_TryStartTutorial : TII_TryStartTutorialBase
	{
			}
}
