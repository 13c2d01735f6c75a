/*
 * Holds the payload classes behind the request commands and info objects, each with no base type
 * and no logic. Every property only reads or writes its own private backing field, with no
 * validation or change notification. Until a property is set it holds the C# default: null for
 * Type, string, Action and Vector3?, 0 for int and float, false for bool, the zero vector for
 * Vector3, and the zero-valued member for enums. Classes with no fields carry no data, so for them
 * sending the command itself is the whole message.
 */
using System;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;
using UnityEngine;

namespace RenleDor.AEX{
	/// <summary>
	/// The target screen is named by a System.Type rather than a screen instance. This is the same
	/// form that MenuService.GetMenuScreenViewModel takes in TaskUIService.
	/// </summary>
	public class RequestMenuScreenCommandBase 
	{
		private System.Type _ScreenType;
		  
		public System.Type ScreenType
		{
			get { return _ScreenType; }
			set { _ScreenType = value;}
		}
		/// <summary>
		/// A bare int whose values are read by whichever handler opens the screen; it is 0 when
		/// left unset.
		/// </summary>
		private int _OpenType;
		  
		public int OpenType
		{
			get { return _OpenType; }
			set { _OpenType = value;}
		}
		private bool _IsFixed;
		  
		public bool IsFixed
		{
			get { return _IsFixed; }
			set { _IsFixed = value;}
		}

		/// <summary>
		/// Stays null when no clip name is given, so anything that reads it must allow for null.
		/// </summary>
		private string _GUIAnimationClipName;

		public string GUIAnimationClipName
		{
			get { return _GUIAnimationClipName; }
			set { _GUIAnimationClipName = value; }
		}

        private bool _NeedRefreshLeaderBoard;

        public bool NeedRefreshLeaderBoard
        {
            get { return _NeedRefreshLeaderBoard; }
            set { _NeedRefreshLeaderBoard = value; }
        }
    }
	
	/// <summary>
	/// Has no fields; the request is carried entirely by the command's type.
	/// </summary>
	public class RequestCloseCommandBase 
	{
		
	}
	
	/// <summary>
	/// Has the same ScreenType/OpenType pair as the menu-screen request, but without IsFixed, the
	/// clip name or the leaderboard flag.
	/// </summary>
	public class RequestPopupScreenCommandBase 
	{
		private System.Type _ScreenType;
		  
		public System.Type ScreenType
		{
			get { return _ScreenType; }
			set { _ScreenType = value;}
		}
		private int _OpenType;
		  
		public int OpenType
		{
			get { return _OpenType; }
			set { _OpenType = value;}
		}
	}
	
	public class RequestLeaderBoardRightScreenCommandBase 
	{
		private System.Type _ScreenType;
		  
		public System.Type ScreenType
		{
			get { return _ScreenType; }
			set { _ScreenType = value;}
		}
		private int _OpenType;
		  
		public int OpenType
		{
			get { return _OpenType; }
			set { _OpenType = value;}
		}

        private bool _NeedRefreshLeaderBoard;

        public bool NeedRefreshLeaderBoard
        {
            get { return _NeedRefreshLeaderBoard; }
            set { _NeedRefreshLeaderBoard = value; }
        }
    }
	
	public class RequestShopScreenCommandBase 
	{
		private System.Type _ScreenType;
		  
		public System.Type ScreenType
		{
			get { return _ScreenType; }
			set { _ScreenType = value;}
		}
	}
	
	public class RequestCompleteUploadingRecordCommandBase 
	{
		
	}
	
	public class RefreshScreenCommandBase 
	{
		
	}
	
	/// <summary>
	/// Vector3 is a struct, so the getter returns a copy. Writing cmd.Position.x = 1 does not
	/// compile, and a new vector must be assigned to the whole property instead.
	/// </summary>
	public class RequestStepScreenCommandBase 
	{
		private Vector3 _Position;
		  
		public Vector3 Position
		{
			get { return _Position; }
			set { _Position = value;}
		}
	}

	public class RequestCloseRecordScreenCommandBase 
	{
		
	}
	
	/// <summary>
	/// Carries three independent int slots and a MainObjectSkillType. No relation between them is
	/// enforced here, so any combination can be sent.
	/// </summary>
	public class RequestSetGameHudPropCommandBase 
	{
		private int _GAType;
		  
		public int GAType
		{
			get { return _GAType; }
			set { _GAType = value;}
		}
		private int _GBType;
		  
		public int GBType
		{
			get { return _GBType; }
			set { _GBType = value;}
		}
		private int _GCType;
		  
		public int GCType
		{
			get { return _GCType; }
			set { _GCType = value;}
		}
		private MainObjectSkillType _SkillType;
		  
		public MainObjectSkillType SkillType
		{
			get { return _SkillType; }
			set { _SkillType = value;}
		}
	}
	
	public class GameHudStarToWinCommandBase 
	{
		
	}
	
	/// <summary>
	/// Pairs a target screen with a CanReceive flag and an int FunctionType. All three are set
	/// independently, so a handler sees false and 0 for any it was not given.
	/// </summary>
	public class RequestSetMenuScreenCanReceiveCommandBase 
	{
		private System.Type _ScreenType;
		  
		public System.Type ScreenType
		{
			get { return _ScreenType; }
			set { _ScreenType = value;}
		}
		private bool _CanReceive;
		  
		public bool CanReceive
		{
			get { return _CanReceive; }
			set { _CanReceive = value;}
		}
		private int _FunctionType;
		  
		public int FunctionType
		{
			get { return _FunctionType; }
			set { _FunctionType = value;}
		}
	}
	
	/// <summary>
	/// AnimType is an int chosen by the sender. Its default of 0 is what the handler sees when the
	/// sender does not set it.
	/// </summary>
	public class RequestCloseMenuScreenCommandBase 
	{
		private System.Type _ScreenType;
		  
		public System.Type ScreenType
		{
			get { return _ScreenType; }
			set { _ScreenType = value;}
		}
		private int _AnimType;
		  
		public int AnimType
		{
			get { return _AnimType; }
			set { _AnimType = value;}
		}
	}

	/// <summary>
	/// Count is a plain int with no lower bound here, so it can be zero or negative.
	/// </summary>
	public class RequestCpCountChangeCommandBase 
	{
		private int _Count;
		  
		public int Count
		{
			get { return _Count; }
			set { _Count = value;}
		}
	}
	
	public class RequestSetScreenFixedCommandBase 
	{
		private System.Type _ScreenType;
		  
		public System.Type ScreenType
		{
			get { return _ScreenType; }
			set { _ScreenType = value;}
		}
		private bool _IsFixed;
		  
		public bool IsFixed
		{
			get { return _IsFixed; }
			set { _IsFixed = value;}
		}
	}
	
	/// <summary>
	/// Stores a start index and a repeat count as two ints. ListProperty's constructor is the shown
	/// way both get set in one step.
	/// </summary>
	public class ListPropertyBase 
	{
		private int _FristIndex;
		  
		public int FristIndex
		{
			get { return _FristIndex; }
			set { _FristIndex = value;}
		}
		private int _Times;
		  
		public int Times
		{
			get { return _Times; }
			set { _Times = value;}
		}
	}
	
	/// <summary>
	/// A single flag reporting whether a newly completed entry exists; it is false unless set.
	/// </summary>
	public class RequestRefreshAchievementHaveNewCommandBase 
	{
		private bool _IsHaveNewComplete;
		  
		public bool IsHaveNewComplete
		{
			get { return _IsHaveNewComplete; }
			set { _IsHaveNewComplete = value;}
		}
	}

	/// <summary>
	/// Combines a RefreshMainScreenType selector with a flag for whether the refresh should
	/// animate.
	/// </summary>
	public class RefreshMainScreenCTypeCommandBase
	{
		private bool _IsNeedAnim;
		public bool IsNeedAnim
		{
			get { return _IsNeedAnim; }
			set { _IsNeedAnim = value; }
		}

		private RefreshMainScreenType _Type;
		public RefreshMainScreenType Type
		{
			get { return _Type; }
			set { _Type = value; }
		}
	}

	public class LevelUpCommandBase 
	{
		
	}
	
	public class RequestResetMenuCommandBase 
	{
		
	}
	
	/// <summary>
	/// FromScreenType records the screen the request came from, as a Type. It is null if the sender
	/// leaves it out.
	/// </summary>
	public class RequestOpenBuyTipScreenCommandBase 
	{
		private BuyTipState _State;
				
		public BuyTipState State
		{
			get { return _State; }
			set { _State = value;}
		}
		private System.Type _FromScreenType;
		  
		public System.Type FromScreenType
		{
			get { return _FromScreenType; }
			set { _FromScreenType = value;}
		}
	}
	
	public class RequestBeganUploadingRecordCommandBase 
	{
		
	}

    public class TestButtonToggleCommandBase
    {

    }
	
	public class ChangeCurrentLanguageCommandBase 
	{
		
	}
	
	public class RequestAddLoseTimeCommandBase 
	{
		
	}
	
	/// <summary>
	/// A single on/off flag; a fresh instance carries false.
	/// </summary>
	public class RequestCollectingGameTipCommandBase 
	{
		private bool _IsActive;
		  
		public bool IsActive
		{
			get { return _IsActive; }
			set { _IsActive = value;}
		}
	}
	public class RequestInitTaskUIServiceBase 
	{
		
	}
	
	
	public class InitSnailSkinUIServiceBase 
	{
		
	}
	
	/// <summary>
	/// Bundles a world position with three text fields for a tip. The strings stay null when unset.
	/// </summary>
	public class GameTipInfoBase 
	{
		private Vector3 _Position;
		  
		public Vector3 Position
		{
			get { return _Position; }
			set { _Position = value;}
		}
		private string _Info;
		  
		public string Info
		{
			get { return _Info; }
			set { _Info = value;}
		}
		private string _TipText;
		  
		public string TipText
		{
			get { return _TipText; }
			set { _TipText = value;}
		}
		private string _TipImage;
		  
		public string TipImage
		{
			get { return _TipImage; }
			set { _TipImage = value;}
		}
		/// <summary>
		/// Nullable, so "no scale given" (null) can be told apart from an explicit Vector3.zero. A
		/// reader can then fall back to its own scale only when this is null.
		/// </summary>
		private Vector3? _LocalScale;
		public Vector3? LocalScale
		{
			get { return _LocalScale; }
			set { _LocalScale = value;}
		}
	}
	
	/// <summary>
	/// Carries a product id, price and description together with success and failure callbacks. The
	/// callbacks are System.Action delegates that are null unless assigned, and invoking a null
	/// delegate throws NullReferenceException, so callers need to check them.
	/// </summary>
	public class CNPay_PayCommandBase 
	{
		private string _ProductID;
		  
		public string ProductID
		{
			get { return _ProductID; }
			set { _ProductID = value;}
		}
		private System.Action _SucessCallBack;
		  
		public System.Action SucessCallBack
		{
			get { return _SucessCallBack; }
			set { _SucessCallBack = value;}
		}
		private System.Action _FailedCallBack;
		  
		public System.Action FailedCallBack
		{
			get { return _FailedCallBack; }
			set { _FailedCallBack = value;}
		}
		private float _Price;
		  
		public float Price
		{
			get { return _Price; }
			set { _Price = value;}
		}
		private string _Describe;
		  
		public string Describe
		{
			get { return _Describe; }
			set { _Describe = value;}
		}
	}
}
