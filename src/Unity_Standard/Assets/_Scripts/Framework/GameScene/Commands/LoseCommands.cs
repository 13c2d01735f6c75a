/*
 * Declares payload-free commands for the lose screen's main menu, watch record, help, replay and
 * magic actions.
 */
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.MVVM.Services;
namespace RenleDor.AEX
{
	public class LoseMainMenuCmdCommand : ViewModelCommand
	{
	}
	public class LoseWatchRecordCmdCommand : ViewModelCommand
	{
	}
	public class LoseHelpCmdCommand : ViewModelCommand
	{
	}
	public class LoseReplayCmdCommand : ViewModelCommand
	{
	}

	public class LoseMagicCmdCommand : ViewModelCommand
	{
	}
}
