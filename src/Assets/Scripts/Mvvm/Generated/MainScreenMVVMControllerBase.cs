namespace RenleDor.AEX
{
    
    
    /// <summary>
    ///  MainScreen Controller
    /// </summary>
    public class MainScreenControllerBase : MenuCommonScreenController
    {
        
        private uFrame.MVVM.IViewModelManager _MainScreenViewModelManager;
        
        /// <summary>
        /// Creates a new instance of the <see cref="MainScreenControllerBase"/> class.
        /// </summary>
        public MainScreenControllerBase()
        {
        }
        
        /// <summary>
        /// Gets or sets the MainScreenViewModelManager property value.
        /// </summary>
        [uFrame.IOC.Inject("MainScreen")]
        public uFrame.MVVM.IViewModelManager MainScreenViewModelManager
        {
            get
            {
                return this._MainScreenViewModelManager;
            }
            set
            {
                this._MainScreenViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Gets the MainScreenViewModelManager view models.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MainScreenViewModel> MainScreenViewModels
        {
            get
            {
                return System.Linq.Enumerable.OfType<MainScreenViewModel>(this.MainScreenViewModelManager);
            }
        }
        
        /// <summary>
        /// Setup this instance.
        /// </summary>
        public override void Setup()
        {
            // Initialize Command Handlers 
            base.Setup();
        }
        
        /// <summary>
        /// Initializes the specified view model.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            // Setup any MainScreen initialization logic for any MainScreenViewModels here
            // 
            // This method will called when a view model is either loaded from db or created new and added to a workspace
            base.Initialize(viewModel);
            this.InitializeMainScreen(((MainScreenViewModel)(viewModel)));
        }
        
        /// <summary>
        /// Creates an instance of MainScreenViewModel with the specified id.
        /// </summary>
        /// <returns>
        /// A new instance of <see cref="MainScreenViewModel"/>
        /// </returns>
        public virtual MainScreenViewModel CreateMainScreen()
        {
            return ((MainScreenViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        /// <summary>
        /// Creates an empty of MainScreenViewModel.
        /// </summary>
        /// <returns>
        /// A new instance of <see cref="MainScreenViewModel"/>
        /// </returns>
        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new MainScreenViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Initializes the MainScreen.
        /// </summary>
        /// <param name="viewModel">The viewModel to initialize.</param>
        public virtual void InitializeMainScreen(MainScreenViewModel viewModel)
        {
            // Bind the ViewModels commands here
            viewModel.MainScreenRefresh.Action = this.MainScreenRefreshHandler;
            viewModel.UpdateUserCommonInfo.Action = this.UpdateUserCommonInfoHandler;
            viewModel.SaveUserCommonInfo.Action = this.SaveUserCommonInfoHandler;
            viewModel.LinkFacebook.Action = this.LinkFacebookHandler;
            viewModel.UnLinkFacebook.Action = this.UnLinkFacebookHandler;
            viewModel.OpenSettingScreenCmd.Action = this.OpenSettingScreenCmdHandler;
            viewModel.OpenCenterScreenCmd.Action = this.OpenCenterScreenCmdHandler;
            viewModel.OpenGiftScreenCmd.Action = this.OpenGiftScreenCmdHandler;
            viewModel.OpenDiamondCmd.Action = this.OpenDiamondCmdHandler;
            viewModel.OpenPhysicalCmd.Action = this.OpenPhysicalCmdHandler;
            viewModel.RefreshPhysicalTime.Action = this.RefreshPhysicalTimeHandler;
            viewModel.AddCPCmd.Action = this.AddCPCmdHandler;
            viewModel.OpenPhysicalInterationScreenCmd.Action = this.OpenPhysicalInterationScreenCmdHandler;
            viewModel.OpenAchievementScreenCmd.Action = this.OpenAchievementScreenCmdHandler;
            viewModel.PlayUseCpAnimCmd.Action = this.PlayUseCpAnimCmdHandler;
            viewModel.RefreshTaskCmd.Action = this.RefreshTaskCmdHandler;
            viewModel.TestButtonToggleCmd.Action = this.TestButtonToggleCmdHandler;
            viewModel.WatchAdsGetAwardCmd.Action = this.WatchAdsGetAwardCmdHandler;
            viewModel.GetTaskAwardCmd.Action = this.GetTaskAwardCmdHandler;
            viewModel.ShowGetTaskAwardEffect.Action = this.ShowGetTaskAwardEffectHandler;
            viewModel.ShowGetWatchAdsAwardEffect.Action = this.ShowGetWatchAdsAwardEffectHandler;
            viewModel.ShowCollectionTipEffect.Action = this.ShowCollectionTipEffectHandler;
            viewModel.NamePlayerCmd.Action = this.NamePlayerCmdHandler;
            viewModel.NamePlyaerCallBackCmd.Action = this.NamePlyaerCallBackCmdHandler;
            viewModel.RefreshMainScreenAtWinCmd.Action = this.RefreshMainScreenAtWinCmdHandler;
            viewModel.RefreshLineLevelInfoCmd.Action = this.RefreshLineLevelInfoCmdHandler;
            viewModel.GetFreeDiamondCmd.Action = this.GetFreeDiamondCmdHandler;
            viewModel.FreeDiamondCallBackCmd.Action = this.FreeDiamondCallBackCmdHandler;
            this.MainScreenViewModelManager.Add(viewModel);
        }
        
        /// <summary>
        /// Cleans up resources for the MainScreen.
        /// </summary>
        /// <param name="viewModel">The viewModel to cleanup.</param>
        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.MainScreenViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Handler used to process the MainScreenRefresh command
        /// </summary>
        public virtual void MainScreenRefresh(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the UpdateUserCommonInfo command
        /// </summary>
        public virtual void UpdateUserCommonInfo(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the SaveUserCommonInfo command
        /// </summary>
        public virtual void SaveUserCommonInfo(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the LinkFacebook command
        /// </summary>
        public virtual void LinkFacebook(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the UnLinkFacebook command
        /// </summary>
        public virtual void UnLinkFacebook(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the OpenSettingScreenCmd command
        /// </summary>
        public virtual void OpenSettingScreenCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the OpenCenterScreenCmd command
        /// </summary>
        public virtual void OpenCenterScreenCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the OpenGiftScreenCmd command
        /// </summary>
        public virtual void OpenGiftScreenCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the OpenDiamondCmd command
        /// </summary>
        public virtual void OpenDiamondCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the OpenPhysicalCmd command
        /// </summary>
        public virtual void OpenPhysicalCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the RefreshPhysicalTime command
        /// </summary>
        public virtual void RefreshPhysicalTime(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the OpenPhysicalInterationScreenCmd command
        /// </summary>
        public virtual void OpenPhysicalInterationScreenCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the OpenAchievementScreenCmd command
        /// </summary>
        public virtual void OpenAchievementScreenCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the PlayUseCpAnimCmd command
        /// </summary>
        public virtual void PlayUseCpAnimCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the RefreshTaskCmd command
        /// </summary>
        public virtual void RefreshTaskCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the TestButtonToggleCmd command
        /// </summary>
        public virtual void TestButtonToggleCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the WatchAdsGetAwardCmd command
        /// </summary>
        public virtual void WatchAdsGetAwardCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the GetTaskAwardCmd command
        /// </summary>
        public virtual void GetTaskAwardCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the ShowGetTaskAwardEffect command
        /// </summary>
        public virtual void ShowGetTaskAwardEffect(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the ShowGetWatchAdsAwardEffect command
        /// </summary>
        public virtual void ShowGetWatchAdsAwardEffect(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the RefreshMainScreenAtWinCmd command
        /// </summary>
        public virtual void RefreshMainScreenAtWinCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the RefreshLineLevelInfoCmd command
        /// </summary>
        public virtual void RefreshLineLevelInfoCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the GetFreeDiamondCmd command
        /// </summary>
        public virtual void GetFreeDiamondCmd(MainScreenViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Handler used to process the FreeDiamondCallBackCmd command
        /// </summary>
        public virtual void FreeDiamondCallBackCmd(MainScreenViewModel viewModel)
        {
        }
        
        
        /// <summary>
        /// Handler used to handle the MainScreenRefresh command as as a MainScreenRefreshCommand
        /// </summary>
        public virtual void MainScreenRefreshHandler(MainScreenRefreshCommand command)
        {
            this.MainScreenRefresh(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the UpdateUserCommonInfo command as as a UpdateUserCommonInfoCommand
        /// </summary>
        public virtual void UpdateUserCommonInfoHandler(UpdateUserCommonInfoCommand command)
        {
            this.UpdateUserCommonInfo(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the SaveUserCommonInfo command as as a SaveUserCommonInfoCommand
        /// </summary>
        public virtual void SaveUserCommonInfoHandler(SaveUserCommonInfoCommand command)
        {
            this.SaveUserCommonInfo(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the LinkFacebook command as as a LinkFacebookCommand
        /// </summary>
        public virtual void LinkFacebookHandler(LinkFacebookCommand command)
        {
            this.LinkFacebook(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the UnLinkFacebook command as as a UnLinkFacebookCommand
        /// </summary>
        public virtual void UnLinkFacebookHandler(UnLinkFacebookCommand command)
        {
            this.UnLinkFacebook(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the OpenSettingScreenCmd command as as a OpenSettingScreenCmdCommand
        /// </summary>
        public virtual void OpenSettingScreenCmdHandler(OpenSettingScreenCmdCommand command)
        {
            this.OpenSettingScreenCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the OpenCenterScreenCmd command as as a OpenCenterScreenCmdCommand
        /// </summary>
        public virtual void OpenCenterScreenCmdHandler(OpenCenterScreenCmdCommand command)
        {
            this.OpenCenterScreenCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the OpenGiftScreenCmd command as as a OpenGiftScreenCmdCommand
        /// </summary>
        public virtual void OpenGiftScreenCmdHandler(OpenGiftScreenCmdCommand command)
        {
            this.OpenGiftScreenCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the OpenDiamondCmd command as as a OpenDiamondCmdCommand
        /// </summary>
        public virtual void OpenDiamondCmdHandler(OpenDiamondCmdCommand command)
        {
            this.OpenDiamondCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the OpenPhysicalCmd command as as a OpenPhysicalCmdCommand
        /// </summary>
        public virtual void OpenPhysicalCmdHandler(OpenPhysicalCmdCommand command)
        {
            this.OpenPhysicalCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the RefreshPhysicalTime command as as a RefreshPhysicalTimeCommand
        /// </summary>
        public virtual void RefreshPhysicalTimeHandler(RefreshPhysicalTimeCommand command)
        {
            this.RefreshPhysicalTime(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the AddCPCmdCommand command as as a AddCPCmdCommand
        /// </summary>
        public virtual void AddCPCmdHandler(AddCPCmdCommand command)
        {
            this.AddCPCmd(command.Sender as MainScreenViewModel, command.Argument);
        }
        
        /// <summary>
        /// Handler used to handle the OpenPhysicalInterationScreenCmd command as as a OpenPhysicalInterationScreenCmdCommand
        /// </summary>
        public virtual void OpenPhysicalInterationScreenCmdHandler(OpenPhysicalInterationScreenCmdCommand command)
        {
            this.OpenPhysicalInterationScreenCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the OpenAchievementScreenCmd command as as a OpenAchievementScreenCmdCommand
        /// </summary>
        public virtual void OpenAchievementScreenCmdHandler(OpenAchievementScreenCmdCommand command)
        {
            this.OpenAchievementScreenCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the PlayUseCpAnimCmd command as as a PlayUseCpAnimCmdCommand
        /// </summary>
        public virtual void PlayUseCpAnimCmdHandler(PlayUseCpAnimCmdCommand command)
        {
            this.PlayUseCpAnimCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the RefreshTaskCmd command as as a RefreshTaskCmdCommand
        /// </summary>
        public virtual void RefreshTaskCmdHandler(RefreshTaskCmdCommand command)
        {
            this.RefreshTaskCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the TestButtonToggleCmd command as as a TestButtonToggleCmdCommand
        /// </summary>
        public virtual void TestButtonToggleCmdHandler(TestButtonToggleCmdCommand command)
        {
            this.TestButtonToggleCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the WatchAdsGetAwardCmd command as as a WatchAdsGetAwardCmdCommand
        /// </summary>
        public virtual void WatchAdsGetAwardCmdHandler(WatchAdsGetAwardCmdCommand command)
        {
            this.WatchAdsGetAwardCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the GetTaskAwardCmd command as as a GetTaskAwardCmdCommand
        /// </summary>
        public virtual void GetTaskAwardCmdHandler(GetTaskAwardCmdCommand command)
        {
            this.GetTaskAwardCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the ShowGetTaskAwardEffect command as as a ShowGetTaskAwardEffectCommand
        /// </summary>
        public virtual void ShowGetTaskAwardEffectHandler(ShowGetTaskAwardEffectCommand command)
        {
            this.ShowGetTaskAwardEffect(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the ShowGetWatchAdsAwardEffect command as as a ShowGetWatchAdsAwardEffectCommand
        /// </summary>
        public virtual void ShowGetWatchAdsAwardEffectHandler(ShowGetWatchAdsAwardEffectCommand command)
        {
            this.ShowGetWatchAdsAwardEffect(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the ShowCollectionTipEffectCommand command as as a ShowCollectionTipEffectCommand
        /// </summary>
        public virtual void ShowCollectionTipEffectHandler(ShowCollectionTipEffectCommand command)
        {
            this.ShowCollectionTipEffect(command.Sender as MainScreenViewModel, command.Argument);
        }
        
        /// <summary>
        /// Handler used to handle the NamePlayerCmdCommand command as as a NamePlayerCmdCommand
        /// </summary>
        public virtual void NamePlayerCmdHandler(NamePlayerCmdCommand command)
        {
            this.NamePlayerCmd(command.Sender as MainScreenViewModel, command.Argument);
        }
        
        /// <summary>
        /// Handler used to handle the NamePlyaerCallBackCmdCommand command as as a NamePlyaerCallBackCmdCommand
        /// </summary>
        public virtual void NamePlyaerCallBackCmdHandler(NamePlyaerCallBackCmdCommand command)
        {
            this.NamePlyaerCallBackCmd(command.Sender as MainScreenViewModel, command.Argument);
        }
        
        /// <summary>
        /// Handler used to handle the RefreshMainScreenAtWinCmd command as as a RefreshMainScreenAtWinCmdCommand
        /// </summary>
        public virtual void RefreshMainScreenAtWinCmdHandler(RefreshMainScreenAtWinCmdCommand command)
        {
            this.RefreshMainScreenAtWinCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the RefreshLineLevelInfoCmd command as as a RefreshLineLevelInfoCmdCommand
        /// </summary>
        public virtual void RefreshLineLevelInfoCmdHandler(RefreshLineLevelInfoCmdCommand command)
        {
            this.RefreshLineLevelInfoCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the GetFreeDiamondCmd command as as a GetFreeDiamondCmdCommand
        /// </summary>
        public virtual void GetFreeDiamondCmdHandler(GetFreeDiamondCmdCommand command)
        {
            this.GetFreeDiamondCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to handle the FreeDiamondCallBackCmd command as as a FreeDiamondCallBackCmdCommand
        /// </summary>
        public virtual void FreeDiamondCallBackCmdHandler(FreeDiamondCallBackCmdCommand command)
        {
            this.FreeDiamondCallBackCmd(command.Sender as MainScreenViewModel);
        }
        
        /// <summary>
        /// Handler used to process the AddCPCmd command
        /// </summary>
        public virtual void AddCPCmd(MainScreenViewModel viewModel, int arg)
        {
        }

        /// <summary>
        /// Handler used to process the ShowCollectionTipEffect command
        /// </summary>
        public virtual void ShowCollectionTipEffect(MainScreenViewModel viewModel, bool arg)
        {
        }

        /// <summary>
        /// Handler used to process the NamePlayerCmd command
        /// </summary>
        public virtual void NamePlayerCmd(MainScreenViewModel viewModel, string arg)
        {
        }

        /// <summary>
        /// Handler used to process the NamePlyaerCallBackCmd command
        /// </summary>
        public virtual void NamePlyaerCallBackCmd(MainScreenViewModel viewModel, bool arg)
        {
        }
    }
}
