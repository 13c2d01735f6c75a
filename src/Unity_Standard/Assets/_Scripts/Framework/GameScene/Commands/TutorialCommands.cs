/*
 * Declares the tutorial commands. Only the level switch carries data, an int Argument, and the
 * rest are bare signals.
 */
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.MVVM.Services;
namespace RenleDor.AEX
{
	public class TutorialSwitchLevelCmdCommand : ViewModelCommand
	{
		public int Argument { get; set; }
	}

	public class FlyBoxAtTutorialCmdCommand : ViewModelCommand
	{
		
	}
	public class DeleteCloneBoxCmdCommand : ViewModelCommand
	{
		
	}
	public class PlayTutorialRerecordCmdCommand : ViewModelCommand
	{
		
	}
}
