/*
 * Declares the settings screen commands. Each switch command carries the requested on/off state in
 * a bool Argument, while initialising the screen, navigation, tutorial start and account link
 * commands carry nothing. A handler receives the target state rather than a toggle, so sending the
 * same value twice asks for the same state both times.
 */
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.MVVM.Services;


namespace RenleDor.AEX
{
	public class SoundSwitchCmdCommand : ViewModelCommand
	{
		 public bool Argument { get; set; }
	}

	public class EffectSwitchCmdCommand : ViewModelCommand
	{
		 public bool Argument { get; set; }
	}

    public class FriendReceiveSwitchCmdCommand : ViewModelCommand
    {
        public bool Argument { get; set; }
    }

    public class PowerReceiveSwitchCmdCommand : ViewModelCommand
    {
        public bool Argument { get; set; }
    }

	public class AllSoundSwitchCmdCommand : ViewModelCommand
	{
		 public bool Argument { get; set; }
	}

	public class AllMessageSwitchCmdCommand : ViewModelCommand
	{
		 public bool Argument { get; set; }
	}

	public class InitSettingScreenCmdCommand : ViewModelCommand
	{
	}

	public class BackToMainCommand : ViewModelCommand
	{
	}

    public class DiamondSwitchCmdCommand : ViewModelCommand
    {
        public bool Argument { get; set; }
    }

	public class StartTutorialCmdCommand : ViewModelCommand
	{
		
	}

	public class LinkOutFaceBookCmdCommand : ViewModelCommand
	{
		
	}

    public class LogInOutGooglePlayCmdCommand : ViewModelCommand
    {
	}

    public class CloseToMainCommand : ViewModelCommand
    {
	}
}
