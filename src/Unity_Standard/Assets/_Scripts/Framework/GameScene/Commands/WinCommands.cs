/*
 * Declares the payload-free commands for the win screen's navigation, record, replay, next, magic,
 * data setup, box and record reward actions. Handlers must read any needed state from the view
 * model.
 */
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.MVVM.Services;
namespace RenleDor.AEX
{
	public class WinMainMenuCmdCommand : ViewModelCommand
	{
	}

	public class WinWatchRecordCmdCommand : ViewModelCommand
	{
	}
	public class WinPublishRecordCmdCommand : ViewModelCommand
	{
	}
	public class WinReplayCmdCommand : ViewModelCommand
	{
	}
	public class WinNextCmdCommand : ViewModelCommand
	{
	}

	public class WinMagicCmdCommand : ViewModelCommand
	{
	}

	public class InitWinScreenDataCommand : ViewModelCommand
	{
	}

	public class GetBoxCmdCommand : ViewModelCommand
	{
	}

	public class GetRecordRewardCmdCommand : ViewModelCommand
	{
	}

}
