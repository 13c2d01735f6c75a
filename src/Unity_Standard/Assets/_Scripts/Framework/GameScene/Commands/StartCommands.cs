/*
 * Declares payload-free commands for the start screen's start, record playback, refresh, score
 * lock and close actions.
 */
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.MVVM.Services;


namespace RenleDor.AEX
{
	public class ClickStartGameButtonCmdCommand : ViewModelCommand {
	
	}

	public class ClickPlayRecordCmdCommand : ViewModelCommand
	{
	}

	public class UpdateStartScreenCommand : ViewModelCommand
	{
	}

    public class ClickScoreLockSelfCommand : ViewModelCommand
    {
    }

    public class ClickCloseToMenuCommand : ViewModelCommand
    {
    }
}
