/*
 * Declares the concrete request, command and info types, each subclassing a matching Base class
 * defined alongside them in the same namespace. Every class here except ListProperty has an empty
 * body, so each one's payload is exactly the properties of its Base class. A handler can tell
 * these types apart only by their runtime type. ListProperty adds a constructor that fills its two
 * inherited properties.
 */
using RenleDor.AEX;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Kernel;

namespace RenleDor.AEX{
	public class RequestMenuScreenCommand : RequestMenuScreenCommandBase
	{
		
	}
	
	public class RequestCloseCommand : RequestCloseCommandBase
	{
		
	}
	
	public class RequestPopupScreenCommand : RequestPopupScreenCommandBase
	{
		
	}
	
	public class RequestLeaderBoardRightScreenCommand : RequestLeaderBoardRightScreenCommandBase
	{
		
	}
	
	public class RequestShopScreenCommand : RequestShopScreenCommandBase
	{
		
	}
	
	public class RequestCompleteUploadingRecordCommand : RequestCompleteUploadingRecordCommandBase
	{
		
	}
	
	public class RefreshScreenCommand : RefreshScreenCommandBase
	{
		
	}
	
	public class RequestStepScreenCommand : RequestStepScreenCommandBase
	{
		
	}

	public class RequestCloseRecordScreenCommand : RequestCloseRecordScreenCommandBase
	{
		
	}
	
	public class RequestSetGameHudPropCommand : RequestSetGameHudPropCommandBase
	{
		
	}
	
	public class GameHudStarToWinCommand : GameHudStarToWinCommandBase
	{
		
	}

	public class RequestSetMenuScreenCanReceiveCommand : RequestSetMenuScreenCanReceiveCommandBase
	{

	}

	public class RequestCloseMenuScreenCommand : RequestCloseMenuScreenCommandBase
	{

	}

	public class RequestCpCountChangeCommand : RequestCpCountChangeCommandBase
	{
		
	}
	
	public class RequestSetScreenFixedCommand : RequestSetScreenFixedCommandBase
	{
		
	}
	
	/// <summary>
	/// Subclasses ListPropertyBase only to gain a two-argument constructor; the storage is the base
	/// class's two backing fields.
	/// </summary>
	public class ListProperty : ListPropertyBase
	{
		/// <summary>
		/// Both arguments are written through the inherited setters without any check. For example,
		/// new ListProperty(2, 5) gives FristIndex 2 and Times 5, and zero or negative values are
		/// stored as given.
		/// </summary>
		public ListProperty(int frist, int times)
		{
			FristIndex = frist;
			Times = times;
		}
	}
	
	public class RequestRefreshAchievementHaveNewCommand : RequestRefreshAchievementHaveNewCommandBase
	{
		
	}

	public class RefreshMainScreenCTypeCommand : RefreshMainScreenCTypeCommandBase
	{

	}

	public class LevelUpCommand : LevelUpCommandBase
	{
		
	}
	
	public class RequestResetMenuCommand : RequestResetMenuCommandBase
	{
		
	}
	
	public class RequestOpenBuyTipScreenCommand : RequestOpenBuyTipScreenCommandBase
	{
		
	}
	
	public class RequestBeganUploadingRecordCommand : RequestBeganUploadingRecordCommandBase
	{
		
	}

	public class TestButtonToggleCommand : TestButtonToggleCommandBase
	{

	}
	
	public class ChangeCurrentLanguageCommand : ChangeCurrentLanguageCommandBase
	{
		
	}
	
	public class RequestAddLoseTimeCommand : RequestAddLoseTimeCommandBase
	{
		
	}
	
	public class RequestCollectingGameTipCommand : RequestCollectingGameTipCommandBase
	{
		
	}
	
	/// <summary>
	/// Despite its name, this is a plain message type with no behaviour.
	/// TaskUIService.RequestInitTaskUIServiceHandler receives it and then runs InitTaskUIService.
	/// </summary>
	public class RequestInitTaskUIService : RequestInitTaskUIServiceBase
	{
		
	}
	
	public class InitSnailSkinUIService : InitSnailSkinUIServiceBase
	{
		
	}
	
	public class GameTipInfo : GameTipInfoBase
	{
		
	}
	
	/// <summary>
	/// Inherits the product id, price, description and the two completion callbacks from
	/// CNPay_PayCommandBase and adds nothing.
	/// </summary>
	public class CNPay_PayCommand : CNPay_PayCommandBase
	{
		
	}
}
