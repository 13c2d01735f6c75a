/*
 * Holds a popup content position and an optional scale; the accessors only read and write their
 * backing fields.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UniRx;

namespace RenleDor.AEX
{
	public class PopupContentPosBase
	{
	private Vector3 _Pos;
	public Vector3 Pos
	{
		get
		{
		   return _Pos;
		}
		
		set
		{
		   _Pos = value;
		}
	}


	/// <summary>
	/// Null when the event carries no scale, since SetData copies ShowPopupScreen.LocalScale
	/// straight in.
	/// </summary>
	private Vector3? _LocalScale;
	public Vector3? LocalScale
	{
		get
		{
		   return _LocalScale;
		}
		
		set
		{
		   _LocalScale = value;
		}
	}

	}
}
