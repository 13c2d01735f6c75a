/*
 * Declares the commands shared by menu screens and the user-info view model, such as screen
 * lifecycle, opening screens, refreshes, rewards and account linking. Most are bare signals. Four
 * carry one Argument: an int for AddCP, a bool for the collection tip effect, a string for naming
 * the player and a bool for the naming callback. A separate command pair, NamePlayerCmdCommand and
 * NamePlyaerCallBackCmdCommand, represents the request and the reply, so the result of naming
 * arrives as its own command rather than as a return value.
 */
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM.Services;
using Amazon;
using Amazon.S3;
using Amazon.S3.Model;

using RenleDor.AEX;
using PogoTools;


namespace RenleDor.AEX
{
    public class CloseCommand : ViewModelCommand
    {
        
    }
    public class RefreshScreenCmdCommand : ViewModelCommand
    {
    }
    public class QuitScreenCmdCommand : ViewModelCommand
    {
    }
    public class InitScreenAfterBindCmdCommand : ViewModelCommand
    {
    }
    public class InitScreenBindCmdCommand : ViewModelCommand
    {
    }
    public class AddScreenUIContainerCmdCommand : ViewModelCommand
    {
    }
    public class GetCurrentScreenSiblingIndexCommand : ViewModelCommand
    {
    }
    public class MainScreenRefreshCommand : ViewModelCommand
    {
    }
    public class UpdateUserCommonInfoCommand : ViewModelCommand
    {
    }
    public class SaveUserCommonInfoCommand : ViewModelCommand
    {
    }
    public class LinkFacebookCommand : ViewModelCommand
    {
    }

    public class UnLinkFacebookCommand : ViewModelCommand
    {
    }
    public class OpenSettingScreenCmdCommand : ViewModelCommand
    {
    }
    public class OpenCenterScreenCmdCommand : ViewModelCommand
    {
    }
    public class OpenGiftScreenCmdCommand : ViewModelCommand
    {
    }

    public class OpenDiamondCmdCommand : ViewModelCommand
    {
    }
    public class OpenPhysicalCmdCommand : ViewModelCommand
    {
    }
    public class RefreshPhysicalTimeCommand : ViewModelCommand
    {
    }
    public class AddCPCmdCommand : ViewModelCommand
    {
        /// <summary>
        /// The int amount is passed as is, so any check on sign or range belongs to the handler.
        /// </summary>
        public int Argument { set; get; }
    }


    public class OpenPhysicalInterationScreenCmdCommand : ViewModelCommand
    {
    }
    public class OpenAchievementScreenCmdCommand : ViewModelCommand
    {
    }
    public class PlayUseCpAnimCmdCommand : ViewModelCommand
    {
    }
    public class RefreshTaskCmdCommand : ViewModelCommand
    {
    }
    public class TestButtonToggleCmdCommand : ViewModelCommand
    {
    }
    public class WatchAdsGetAwardCmdCommand : ViewModelCommand
    {
    }
    public class GetTaskAwardCmdCommand : ViewModelCommand
    {
    }
    public class ShowGetTaskAwardEffectCommand : ViewModelCommand
    {
    }
    public class ShowGetWatchAdsAwardEffectCommand : ViewModelCommand
    {
    }

    public class ShowCollectionTipEffectCommand : ViewModelCommand
    {
        /// <summary>
        /// Flag passed to the collection tip effect's handler.
        /// </summary>
        public bool Argument { set; get; }
    }

    public class NamePlayerCmdCommand : ViewModelCommand
    {
        /// <summary>
        /// The requested player name. No check on empty or null values is made at this level.
        /// </summary>
        public string Argument { set; get; }
    }

    public class NamePlyaerCallBackCmdCommand : ViewModelCommand
    {
        /// <summary>
        /// The outcome reported back for a naming request, carried as a bool.
        /// </summary>
        public bool Argument { set; get; }
    }

    public class RefreshMainScreenAtWinCmdCommand : ViewModelCommand
    {

    }

    public class RefreshLineLevelInfoCmdCommand : ViewModelCommand
    {

    }

    public class GetFreeDiamondCmdCommand : ViewModelCommand
    {
    }

    public class FreeDiamondCallBackCmdCommand : ViewModelCommand
    {
    }
}
