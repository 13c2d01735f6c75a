/*
 * Declares the pause screen commands. Resume, replay and main menu are bare signals, while the
 * sound and effect switches carry the new on/off state as a bool.
 */
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.MVVM.Services;

namespace RenleDor.AEX
{
	public class PauseResumeCmdCommand : ViewModelCommand
	{
	}

	public class PauseReplayCmdCommand : ViewModelCommand
	{
	}
	public class PauseMainMenuCmdCommand : ViewModelCommand
	{
	}

	public class PauseSwitchSoundCmdCommand : ViewModelCommand
	{
		/// <summary>
		/// Holds the requested state of the sound switch.
		/// </summary>
		public bool Argument{ get; set; }
	}

	public class PauseSwitchEffectCmdCommand : ViewModelCommand
	{
		public bool Argument{ get; set; }
	}
}
