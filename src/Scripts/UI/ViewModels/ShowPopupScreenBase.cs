/*
 * Carries the fields of a popup request: the text to show, an image name, a position, an optional
 * scale, a follow-up callback, a popup kind and a finger flag. Every accessor just reads or writes
 * its backing field. TutorialPopupService.SetData reads these fields and overwrites ShowText with
 * its localized form.
 */
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.MVVM.Services;
using UniRx;
using System;

namespace RenleDor.AEX
{
	public class ShowPopupScreenBase
	{
	private string _ShowText;
	public string ShowText
	{
		get
		{
		   return _ShowText;
		}
		
		set
		{
		   _ShowText = value;
		}
	}


	/// <summary>
	/// A null or empty value means no image, because SetData sets HaveImage from
	/// string.IsNullOrEmpty on it.
	/// </summary>
	private string _ShowImage;
	public string ShowImage
	{
		get
		{
		   return _ShowImage;
		}
		
		set
		{
		   _ShowImage = value;
		}
	}


	private Vector3 _Position;
	public Vector3 Position
	{
		get
		{
		   return _Position;
		}
		
		set
		{
		   _Position = value;
		}
	}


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


	private Action _NextAction;
	public Action NextAction
	{
		get
		{
		   return _NextAction;
		}
		
		set
		{
		   _NextAction = value;
		}
	}


	private PopupType _PopupType;
	public PopupType PopupType
	{
		get
		{
		   return _PopupType;
		}
		
		set
		{
		   _PopupType = value;
		}
	}


	private bool _ShowFinger;
	public bool ShowFinger
	{
		get
		{
		   return _ShowFinger;
		}
		
		set
		{
		   _ShowFinger = value;
		}
	}

	}
}
