/*
 * Declares the leaderboard commands. Most carry no data and act as plain signals. The others
 * expose a single Argument: a System.Type for the right switch, a ListProperty for building the
 * around and friend lists, an int for clearing stage data, and a bool for the unfold command.
 */
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Attributes;
using uFrame.MVVM.Services;
using System;
namespace RenleDor.AEX
{
	public class UpdateLeaderboardDataCommand : ViewModelCommand
	{
	}

	public class ClickPlayButtonCmdCommand : ViewModelCommand {
	
	}

	public class LearderBoard_PlayRecordCommand : ViewModelCommand
	{
	}

	public class LeaderBoardLockSelfCommand : ViewModelCommand
	{
	}

	public class UpdateLeaderBoardUpDataCommand : ViewModelCommand
	{
	}

	public class UpdateLeaderBoardDownDataCommand : ViewModelCommand
	{
	}

	public class LinkFacebookCmdCommand : ViewModelCommand {
	
	}

    public class LeaderBoardRightSwitchCmdCommand : ViewModelCommand
    {
        /// <summary>
        /// Carries a Type object rather than an instance, so the handler chooses by type.
        /// </summary>
        public Type Argument { set; get; }
    }

    public class CreateLeaderboardAroundListCmdCommand : ViewModelCommand
    {
        /// <summary>
        /// ListProperty is a reference type, so changes a handler makes to this list are seen by
        /// whoever passed it in.
        /// </summary>
        public ListProperty Argument { set; get; }
    }

    public class CreateLeaderboardFriendListCmdCommand : ViewModelCommand
    {
        /// <summary>
        /// Works the same way as the around-list command, with the same kind of reference payload.
        /// </summary>
        public ListProperty Argument { set; get; }
    }

    public class ClearLeaderboardDataCmdCommand : ViewModelCommand
    {
    }

    public class ClearStageDataCmdCommand : ViewModelCommand
    {
        /// <summary>
        /// Integer payload whose meaning is defined by the handler of this command.
        /// </summary>
        public int Argument { set; get; }
    }

    public class RefreshLeaderboardHaveShowedCmdCommand : ViewModelCommand
    {
    }
    public class QuickFoldLeaderboardCmdCommand : ViewModelCommand
    {
    }

    public class UnfoldLeaderboardWithAnimCmdCommand : ViewModelCommand
    {
        /// <summary>
        /// Boolean payload passed to the unfold command's handler.
        /// </summary>
        public bool Argument { set; get; }
    }

    public class GetOneOtherPlayerRecordButtonPosCmdCommand : ViewModelCommand
    {
    }

    public class UpdateLeaderboardTopCmdCommand : ViewModelCommand
    {
    }
    public class UpdateLeaderboardTopDownCmdCommand : ViewModelCommand
    {
    }
    public class ClearServiceDataCmdCommand : ViewModelCommand
    {
    }
    public class ClearFriendDataCmdCommand : ViewModelCommand
    {
    }
    public class UpdateLeaderboardServiceAroundDataCmdCommand : ViewModelCommand
    {
    }

    public class LeaderboardScreenFriendToTopCmdCommand : ViewModelCommand
    {
    }

    public class LeaderboardScreenFriendToSelfCmdCommand : ViewModelCommand
    {
    }
    public class ShowLeaderboardSelfOrTopButtonCmdCommand : ViewModelCommand
    {
    }
}
