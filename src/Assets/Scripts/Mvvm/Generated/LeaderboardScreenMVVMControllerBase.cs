using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Kernel;

namespace RenleDor.AEX
{
    /// <summary>
    ///  LeaderboardScreen Controller
    /// </summary>
    public class LeaderboardScreenControllerBase : MenuCommonScreenController
    {
        private IViewModelManager _LeaderboardScreenViewModelManager;
        /// <summary>
        ///  Creates a new instance of the <see cref="LeaderboardScreenControllerBase"/> class.
        /// </summary>
        public LeaderboardScreenControllerBase()
        {
        }
        /// <summary>
        ///  Gets or sets the LeaderboardScreenViewModelManager property value.
        /// </summary>
        [Inject("LeaderboardScreen")]
        public IViewModelManager LeaderboardScreenViewModelManager
        {
            get
            {
                return _LeaderboardScreenViewModelManager;
            }
            set
            {
                _LeaderboardScreenViewModelManager = value;
            }
        }
        /// <summary>
        ///  Gets the LeaderboardScreenViewModelManager view models.
        /// </summary>
        public IEnumerable<LeaderboardScreenViewModel> LeaderboardScreenViewModels
        {
            get
            {
                // Use OfType<> in case there could be other types of ViewModels in this collection
                // This pattern is common everywhere view models are exposed
                return LeaderboardScreenViewModelManager.OfType<LeaderboardScreenViewModel>();
            }
        }
        /// <summary>
        ///  Setup this instance.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
            // Initialize Command Handlers 
        }
        /// <summary>
        ///  Initializes the specified view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        /// <remarks>
        ///  This method will called when a view model is either loaded from db or created new and added to a workspace
        /// </remarks>
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Setup any LeaderboardScreen initialization logic for any LeaderboardScreenViewModels here
            InitializeLeaderboardScreen((LeaderboardScreenViewModel)viewModel);
        }
        /// <summary>
        ///  Creates an instance of LeaderboardScreenViewModel with the specified id.
        /// </summary>
        /// <returns>
        ///  A new instance of <see cref="LeaderboardScreenViewModel"/>
        /// </returns>
        public virtual LeaderboardScreenViewModel CreateLeaderboardScreen()
        {
            return (LeaderboardScreenViewModel)this.Create(System.Guid.NewGuid().ToString());
        }
        /// <summary>
        ///  Creates an empty of LeaderboardScreenViewModel.
        /// </summary>
        /// <returns>
        ///  A new instance of <see cref="LeaderboardScreenViewModel"/>
        /// </returns>
        public override ViewModel CreateEmpty()
        {
            return new LeaderboardScreenViewModel(EventAggregator);
        }
        /// <summary>
        ///  Initializes the LeaderboardScreen.
        /// </summary>
        /// <param name="viewModel">The viewModel to initialize.</param>
        public virtual void InitializeLeaderboardScreen(LeaderboardScreenViewModel viewModel)
        {
            // Bind the ViewModels commands here
            viewModel.UpdateLeaderboardData.Action = UpdateLeaderboardDataHandler;
            viewModel.ClickPlayButtonCmd.Action = ClickPlayButtonCmdHandler;
            viewModel.LearderBoard_PlayRecord.Action = LearderBoard_PlayRecordHandler;
            viewModel.LeaderBoardLockSelf.Action = LeaderBoardLockSelfHandler;
            viewModel.UpdateLeaderBoardUpData.Action = UpdateLeaderBoardUpDataHandler;
            viewModel.UpdateLeaderBoardDownData.Action = UpdateLeaderBoardDownDataHandler;
            viewModel.LinkFacebookCmd.Action = LinkFacebookCmdHandler;
            viewModel.LeaderBoardRightSwitchCmd.Action = LeaderBoardRightSwitchCmdHandler;
            viewModel.CreateLeaderboardAroundListCmd.Action = CreateLeaderboardAroundListCmdHandler;
            viewModel.CreateLeaderboardFriendListCmd.Action = CreateLeaderboardFriendListCmdHandler;
            viewModel.LeaderboardToPlayRecord.Action = LeaderboardToPlayRecordHandler;
            viewModel.ClearLeaderboardDataCmd.Action = ClearLeaderboardDataCmdHandler;
            viewModel.ClearStageDataCmd.Action = ClearStageDataCmdHandler;
            viewModel.RefreshLeaderboardHaveShowedCmd.Action = RefreshLeaderboardHaveShowedCmdHandler;
            viewModel.QuickFoldLeaderboardCmd.Action = QuickFoldLeaderboardCmdHandler;
            viewModel.UnfoldLeaderboardWithAnimCmd.Action = UnfoldLeaderboardWithAnimCmdHandler;
            viewModel.GetOneOtherPlayerRecordButtonPosCmd.Action = GetOneOtherPlayerRecordButtonPosCmdHandler;
            viewModel.UpdateLeaderboardTopCmd.Action = UpdateLeaderboardTopCmdHandler;
            viewModel.UpdateLeaderboardTopDownCmd.Action = UpdateLeaderboardTopDownCmdHandler;
            viewModel.ClearServiceDataCmd.Action = ClearServiceDataCmdHandler;
            viewModel.ClearFriendDataCmd.Action = ClearFriendDataCmdHandler;
            viewModel.UpdateLeaderboardServiceAroundDataCmd.Action = UpdateLeaderboardServiceAroundDataCmdHandler;
            viewModel.LeaderboardScreenFriendToTopCmd.Action = LeaderboardScreenFriendToTopCmdHandler;
            viewModel.LeaderboardScreenFriendToSelfCmd.Action = LeaderboardScreenFriendToSelfCmdHandler;
            viewModel.ShowLeaderboardSelfOrTopButtonCmd.Action = ShowLeaderboardSelfOrTopButtonCmdHandler;
            LeaderboardScreenViewModelManager.Add(viewModel);
        }
        /// <summary>
        ///  Cleans up resources for the LeaderboardScreen.
        /// </summary>
        /// <param name="viewModel">The viewModel to cleanup.</param>
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            LeaderboardScreenViewModelManager.Remove(viewModel);
        }
        
        
        #region Command Base Handlers
        /// <summary>
        ///  Handler used to process the UpdateLeaderboardData command
        /// </summary>
        public virtual void UpdateLeaderboardData(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the ClickPlayButtonCmd command
        /// </summary>
        public virtual void ClickPlayButtonCmd(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the LearderBoard_PlayRecord command
        /// </summary>
        public virtual void LearderBoard_PlayRecord(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the LeaderBoardLockSelf command
        /// </summary>
        public virtual void LeaderBoardLockSelf(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the UpdateLeaderBoardUpData command
        /// </summary>
        public virtual void UpdateLeaderBoardUpData(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the UpdateLeaderBoardDownData command
        /// </summary>
        public virtual void UpdateLeaderBoardDownData(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the LinkFacebookCmd command
        /// </summary>
        public virtual void LinkFacebookCmd(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the ClearLeaderboardDataCmd command
        /// </summary>
        public virtual void ClearLeaderboardDataCmd(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the RefreshLeaderboardHaveShowedCmd command
        /// </summary>
        public virtual void RefreshLeaderboardHaveShowedCmd(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the QuickFoldLeaderboardCmd command
        /// </summary>
        public virtual void QuickFoldLeaderboardCmd(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the GetOneOtherPlayerRecordButtonPosCmd command
        /// </summary>
        public virtual void GetOneOtherPlayerRecordButtonPosCmd(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the UpdateLeaderboardTopCmd command
        /// </summary>
        public virtual void UpdateLeaderboardTopCmd(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the UpdateLeaderboardTopDownCmd command
        /// </summary>
        public virtual void UpdateLeaderboardTopDownCmd(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the ClearServiceDataCmd command
        /// </summary>
        public virtual void ClearServiceDataCmd(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the ClearFriendDataCmd command
        /// </summary>
        public virtual void ClearFriendDataCmd(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the UpdateLeaderboardServiceAroundDataCmd command
        /// </summary>
        public virtual void UpdateLeaderboardServiceAroundDataCmd(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the LeaderboardScreenFriendToTopCmd command
        /// </summary>
        public virtual void LeaderboardScreenFriendToTopCmd(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the LeaderboardScreenFriendToSelfCmd command
        /// </summary>
        public virtual void LeaderboardScreenFriendToSelfCmd(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to process the ShowLeaderboardSelfOrTopButtonCmd command
        /// </summary>
        public virtual void ShowLeaderboardSelfOrTopButtonCmd(LeaderboardScreenViewModel viewModel)
        {
        }
        /// <summary>
        ///  Handler used to handle the UpdateLeaderboardData command as as a UpdateLeaderboardDataCommand
        /// </summary>
        public virtual void UpdateLeaderboardDataHandler(UpdateLeaderboardDataCommand command)
        {
            UpdateLeaderboardData(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the ClickPlayButtonCmd command as as a ClickPlayButtonCmdCommand
        /// </summary>
        public virtual void ClickPlayButtonCmdHandler(ClickPlayButtonCmdCommand command)
        {
            ClickPlayButtonCmd(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the LearderBoard_PlayRecord command as as a LearderBoard_PlayRecordCommand
        /// </summary>
        public virtual void LearderBoard_PlayRecordHandler(LearderBoard_PlayRecordCommand command)
        {
            LearderBoard_PlayRecord(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the LeaderBoardLockSelf command as as a LeaderBoardLockSelfCommand
        /// </summary>
        public virtual void LeaderBoardLockSelfHandler(LeaderBoardLockSelfCommand command)
        {
            LeaderBoardLockSelf(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the UpdateLeaderBoardUpData command as as a UpdateLeaderBoardUpDataCommand
        /// </summary>
        public virtual void UpdateLeaderBoardUpDataHandler(UpdateLeaderBoardUpDataCommand command)
        {
            UpdateLeaderBoardUpData(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the UpdateLeaderBoardDownData command as as a UpdateLeaderBoardDownDataCommand
        /// </summary>
        public virtual void UpdateLeaderBoardDownDataHandler(UpdateLeaderBoardDownDataCommand command)
        {
            UpdateLeaderBoardDownData(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the LinkFacebookCmd command as as a LinkFacebookCmdCommand
        /// </summary>
        public virtual void LinkFacebookCmdHandler(LinkFacebookCmdCommand command)
        {
            LinkFacebookCmd(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the LeaderBoardRightSwitchCmd command as as a LeaderBoardRightSwitchCmdCommand
        /// </summary>
        public virtual void LeaderBoardRightSwitchCmdHandler(LeaderBoardRightSwitchCmdCommand command)
        {
            LeaderBoardRightSwitchCmd(command.Sender as LeaderboardScreenViewModel, command.Argument);
        }
        /// <summary>
        ///  Handler used to handle the CreateLeaderboardAroundListCmd command as as a CreateLeaderboardAroundListCmdCommand
        /// </summary>
        public virtual void CreateLeaderboardAroundListCmdHandler(CreateLeaderboardAroundListCmdCommand command)
        {
            CreateLeaderboardAroundListCmd(command.Sender as LeaderboardScreenViewModel, command.Argument);
        }
        /// <summary>
        ///  Handler used to handle the CreateLeaderboardFriendListCmd command as as a CreateLeaderboardFriendListCmdCommand
        /// </summary>
        public virtual void CreateLeaderboardFriendListCmdHandler(CreateLeaderboardFriendListCmdCommand command)
        {
            CreateLeaderboardFriendListCmd(command.Sender as LeaderboardScreenViewModel, command.Argument);
        }
        /// <summary>
        ///  Handler used to handle the LeaderboardToPlayRecord command as as a LeaderboardToPlayRecordCommand
        /// </summary>
        public virtual void LeaderboardToPlayRecordHandler(LeaderboardToPlayRecordCommand command)
        {
            LeaderboardToPlayRecord(command.Sender as LeaderboardScreenViewModel, command);
        }
        /// <summary>
        ///  Handler used to handle the ClearLeaderboardDataCmd command as as a ClearLeaderboardDataCmdCommand
        /// </summary>
        public virtual void ClearLeaderboardDataCmdHandler(ClearLeaderboardDataCmdCommand command)
        {
            ClearLeaderboardDataCmd(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the ClearStageDataCmd command as as a ClearStageDataCmdCommand
        /// </summary>
        public virtual void ClearStageDataCmdHandler(ClearStageDataCmdCommand command)
        {
            ClearStageDataCmd(command.Sender as LeaderboardScreenViewModel, command.Argument);
        }
        /// <summary>
        ///  Handler used to handle the RefreshLeaderboardHaveShowedCmd command as as a RefreshLeaderboardHaveShowedCmdCommand
        /// </summary>
        public virtual void RefreshLeaderboardHaveShowedCmdHandler(RefreshLeaderboardHaveShowedCmdCommand command)
        {
            RefreshLeaderboardHaveShowedCmd(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the QuickFoldLeaderboardCmd command as as a QuickFoldLeaderboardCmdCommand
        /// </summary>
        public virtual void QuickFoldLeaderboardCmdHandler(QuickFoldLeaderboardCmdCommand command)
        {
            QuickFoldLeaderboardCmd(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the UnfoldLeaderboardWithAnimCmd command as as a UnfoldLeaderboardWithAnimCmdCommand
        /// </summary>
        public virtual void UnfoldLeaderboardWithAnimCmdHandler(UnfoldLeaderboardWithAnimCmdCommand command)
        {
            UnfoldLeaderboardWithAnimCmd(command.Sender as LeaderboardScreenViewModel, command.Argument);
        }
        /// <summary>
        ///  Handler used to handle the GetOneOtherPlayerRecordButtonPosCmd command as as a GetOneOtherPlayerRecordButtonPosCmdCommand
        /// </summary>
        public virtual void GetOneOtherPlayerRecordButtonPosCmdHandler(GetOneOtherPlayerRecordButtonPosCmdCommand command)
        {
            GetOneOtherPlayerRecordButtonPosCmd(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the UpdateLeaderboardTopCmd command as as a UpdateLeaderboardTopCmdCommand
        /// </summary>
        public virtual void UpdateLeaderboardTopCmdHandler(UpdateLeaderboardTopCmdCommand command)
        {
            UpdateLeaderboardTopCmd(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the UpdateLeaderboardTopDownCmd command as as a UpdateLeaderboardTopDownCmdCommand
        /// </summary>
        public virtual void UpdateLeaderboardTopDownCmdHandler(UpdateLeaderboardTopDownCmdCommand command)
        {
            UpdateLeaderboardTopDownCmd(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the ClearServiceDataCmd command as as a ClearServiceDataCmdCommand
        /// </summary>
        public virtual void ClearServiceDataCmdHandler(ClearServiceDataCmdCommand command)
        {
            ClearServiceDataCmd(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the ClearFriendDataCmd command as as a ClearFriendDataCmdCommand
        /// </summary>
        public virtual void ClearFriendDataCmdHandler(ClearFriendDataCmdCommand command)
        {
            ClearFriendDataCmd(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the UpdateLeaderboardServiceAroundDataCmd command as as a UpdateLeaderboardServiceAroundDataCmdCommand
        /// </summary>
        public virtual void UpdateLeaderboardServiceAroundDataCmdHandler(UpdateLeaderboardServiceAroundDataCmdCommand command)
        {
            UpdateLeaderboardServiceAroundDataCmd(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the LeaderboardScreenFriendToTopCmd command as as a LeaderboardScreenFriendToTopCmdCommand
        /// </summary>
        public virtual void LeaderboardScreenFriendToTopCmdHandler(LeaderboardScreenFriendToTopCmdCommand command)
        {
            LeaderboardScreenFriendToTopCmd(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the LeaderboardScreenFriendToSelfCmd command as as a LeaderboardScreenFriendToSelfCmdCommand
        /// </summary>
        public virtual void LeaderboardScreenFriendToSelfCmdHandler(LeaderboardScreenFriendToSelfCmdCommand command)
        {
            LeaderboardScreenFriendToSelfCmd(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to handle the ShowLeaderboardSelfOrTopButtonCmd command as as a ShowLeaderboardSelfOrTopButtonCmdCommand
        /// </summary>
        public virtual void ShowLeaderboardSelfOrTopButtonCmdHandler(ShowLeaderboardSelfOrTopButtonCmdCommand command)
        {
            ShowLeaderboardSelfOrTopButtonCmd(command.Sender as LeaderboardScreenViewModel);
        }
        /// <summary>
        ///  Handler used to process the LeaderBoardRightSwitchCmd command
        /// </summary>
        public virtual void LeaderBoardRightSwitchCmd(LeaderboardScreenViewModel viewModel, System.Type arg)
        {
        }
        /// <summary>
        ///  Handler used to process the CreateLeaderboardAroundListCmd command
        /// </summary>
        public virtual void CreateLeaderboardAroundListCmd(LeaderboardScreenViewModel viewModel, ListProperty arg)
        {
        }
        /// <summary>
        ///  Handler used to process the CreateLeaderboardFriendListCmd command
        /// </summary>
        public virtual void CreateLeaderboardFriendListCmd(LeaderboardScreenViewModel viewModel, ListProperty arg)
        {
        }
        /// <summary>
        ///  Handler used to process the LeaderboardToPlayRecord command
        /// </summary>
        public virtual void LeaderboardToPlayRecord(LeaderboardScreenViewModel viewModel, LeaderboardToPlayRecordCommand arg)
        {
        }
        /// <summary>
        ///  Handler used to process the ClearStageDataCmd command
        /// </summary>
        public virtual void ClearStageDataCmd(LeaderboardScreenViewModel viewModel, int arg)
        {
        }
        /// <summary>
        ///  Handler used to process the UnfoldLeaderboardWithAnimCmd command
        /// </summary>
        public virtual void UnfoldLeaderboardWithAnimCmd(LeaderboardScreenViewModel viewModel, bool arg)
        {
        }
        #endregion
    }
}
