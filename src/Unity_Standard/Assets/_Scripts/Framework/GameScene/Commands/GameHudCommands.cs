/*
 * Declares the commands the game HUD sends through uFrame. Most are bare signals, and the others
 * expose one Argument carrying a callback, a flag, a text or a GameTipInfo.
 */
using System;
using uFrame.MVVM;
namespace RenleDor.AEX
{
	public class GameHudReplayCmdCommand : ViewModelCommand
	{
        /// <summary>
        /// The replay command carries an Action delegate, and it is up to the handler whether and
        /// when to invoke it.
        /// </summary>
        public Action Argument { set; get; }
	}

	public class GameHudPauseCmdCommand : ViewModelCommand
	{
	}
	public class GameHudRefreshCmdCommand : ViewModelCommand
	{
	}
	public class GameHudClickStepCmdCommand : ViewModelCommand
	{
	}
	public class FlyStarCmdCommand : ViewModelCommand
	{
	}
	public class ShowTiiTextCommand : ViewModelCommand
	{
		public bool Argument { get; set; }
	}

    public class ShowReplayButtonCommand : ViewModelCommand
    {
        public bool Argument { get; set; }
    }

	public class SetTiiTextCommand : ViewModelCommand
	{
		public string Argument { get; set; }
	}

	public class ShowGameTipCmdCommand : ViewModelCommand
	{
		public GameTipInfo Argument { get; set; }
	}

	public class InitFromGameControllerCmdCommand : ViewModelCommand
	{
		
	}
}
