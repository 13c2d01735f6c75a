/*
 * Connects each command on a TestLevelRootViewModel to a controller method and keeps track of the
 * live instances of that view model. Initialize casts the incoming view model and calls
 * InitializeTestLevelRoot. That method points every command's Action at a matching handler, then
 * registers the view model with the injected manager, and DisposingViewModel removes it again.
 * Each handler takes the command's Sender, converts it with an as-cast and forwards it to an empty
 * virtual method, so behaviour comes from overriding those methods in a subclass. The manager is
 * the only state shared across view models.
 */
namespace RenleDor.AEX
{
    using RenleDor.AEX;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    
    
    public class TestLevelRootControllerBase : Controller
    {
        
        /// <summary>
        /// Backing field for the manager, filled by injection under the "TestLevelRoot" name.
        /// Registration, removal and enumeration all read it, so it must be set before any view
        /// model is initialized.
        /// </summary>
        private IViewModelManager _TestLevelRootViewModelManager;
        
        [Inject("TestLevelRoot")]
        public IViewModelManager TestLevelRootViewModelManager
        {
            get
            {
                return _TestLevelRootViewModelManager;
            }
            set
            {
                _TestLevelRootViewModelManager = value;
            }
        }
        
        /// <summary>
        /// Filters the manager's contents with OfType, so entries of any other type are skipped
        /// rather than cast. The sequence is lazy and reflects the manager at the moment it is
        /// enumerated.
        /// </summary>
        public IEnumerable<TestLevelRootViewModel> TestLevelRootViewModels
        {
            get
            {
                return TestLevelRootViewModelManager.OfType<TestLevelRootViewModel>();
            }
        }
        
        /// <summary>
        /// Adds nothing to the base setup. A subclass that overrides this still needs to call base
        /// so the base controller's setup runs.
        /// </summary>
        public override void Setup()
        {
            base.Setup();
        }
        
        public override void Initialize(ViewModel viewModel)
        {
            // base.Initialize runs before the command wiring. The direct cast on the next line
            // throws InvalidCastException when a view model of another type is passed, unlike the
            // handlers' as-casts, which yield null.
            base.Initialize(viewModel);
            InitializeTestLevelRoot(((TestLevelRootViewModel)(viewModel)));
        }
        
        public virtual TestLevelRootViewModel CreateTestLevelRoot()
        {
            // Each call passes a new GUID string as the identifier, so two calls never request the
            // same one. The result is cast directly, so a result from Create that is not a
            // TestLevelRootViewModel would throw.
            return ((TestLevelRootViewModel)(this.Create(System.Guid.NewGuid().ToString())));
        }
        
        public override ViewModel CreateEmpty()
        {
            // Passes the controller's EventAggregator into the new view model, so the blank
            // instance shares this controller's event channel.
            return new TestLevelRootViewModel(this.EventAggregator);
        }
        
        /// <summary>
        /// Assigning Action replaces whatever handler the command already had, so calling this
        /// twice rewires the commands rather than stacking handlers. A subclass overriding this
        /// must call base, or the commands stay unwired and the view model is never registered with
        /// the manager.
        /// </summary>
        public virtual void InitializeTestLevelRoot(TestLevelRootViewModel viewModel)
        {
            viewModel.StartLevel.Action = StartLevelHandler;
            viewModel.StartLevelFromJson.Action = StartLevelFromJsonHandler;
            viewModel.TestLoginWithDeviceId.Action = TestLoginWithDeviceIdHandler;
            viewModel.TestRegisterPlayFabUser.Action = TestRegisterPlayFabUserHandler;
            viewModel.TestLoginWithPlayFab.Action = TestLoginWithPlayFabHandler;
            viewModel.TestLogin.Action = TestLoginHandler;
            viewModel.TestGetAllUserInfo.Action = TestGetAllUserInfoHandler;
            viewModel.TestGetAllUserInfoCache.Action = TestGetAllUserInfoCacheHandler;
            viewModel.DebugBtnClicked.Action = DebugBtnClickedHandler;
            viewModel.TestGoClicked.Action = TestGoClickedHandler;
            viewModel.TestCurrencyChange1.Action = TestCurrencyChange1Handler;
            viewModel.TestUserDataChange1.Action = TestUserDataChange1Handler;
            viewModel.TestSaveClicked.Action = TestSaveClickedHandler;
            viewModel.TestFinishStageClicked.Action = TestFinishStageClickedHandler;
            viewModel.TestLeaderboard.Action = TestLeaderboardHandler;
            viewModel.TestAddFriend.Action = TestAddFriendHandler;
            viewModel.TestRemoveFriend.Action = TestRemoveFriendHandler;
            viewModel.TestLinkFacebook.Action = TestLinkFacebookHandler;
            viewModel.TestUnlinkFacebook.Action = TestUnlinkFacebookHandler;
            viewModel.TestGetFriendList.Action = TestGetFriendListHandler;
            viewModel.TestGetUserData.Action = TestGetUserDataHandler;           
            viewModel.GetCurrentTime.Action = GetCurrentTimeHandler;
        
            // Registration comes only after all twenty-two commands are wired, so anything listing
            // TestLevelRootViewModels finds only fully wired instances.
            this.TestLevelRootViewModelManager.Add(viewModel);
        }
        
        public override void DisposingViewModel(ViewModel viewModel)
        {
            // Base cleanup runs first. The view model then leaves the manager, so
            // TestLevelRootViewModels stops returning it.
            base.DisposingViewModel(viewModel);
            this.TestLevelRootViewModelManager.Remove(viewModel);
        }
        
        /// <summary>
        /// Empty hook reached from StartLevelHandler. Every method from here through GetCurrentTime
        /// does nothing until a subclass overrides it, so by default executing the matching command
        /// has no visible effect.
        /// </summary>
        public virtual void StartLevel(TestLevelRootViewModel viewModel)
        {
        }
        
        public virtual void StartLevelFromJson(TestLevelRootViewModel viewModel)
        {
        }
        
        public virtual void TestLoginWithDeviceId(TestLevelRootViewModel viewModel)
        {
        }
        
        public virtual void TestRegisterPlayFabUser(TestLevelRootViewModel viewModel)
        {
        }
        
        public virtual void TestLoginWithPlayFab(TestLevelRootViewModel viewModel)
        {
        }

        public virtual void TestLogin(TestLevelRootViewModel viewModel)
        {
        }

        public virtual void TestGetAllUserInfo(TestLevelRootViewModel viewModel)
        {
        }

        public virtual void TestGetAllUserInfoCache(TestLevelRootViewModel viewModel)
        {
        }

        public virtual void DebugBtnClicked(TestLevelRootViewModel viewModel)
        {
        }

        public virtual void TestGoClicked(TestLevelRootViewModel viewModel)
        {
        }
        
        public virtual void TestCurrencyChange1(TestLevelRootViewModel viewModel)
        {
        }
        
        public virtual void TestUserDataChange1(TestLevelRootViewModel viewModel)
        {
        }
        
        public virtual void TestSaveClicked(TestLevelRootViewModel viewModel)
        {
        }
        
        public virtual void TestFinishStageClicked(TestLevelRootViewModel viewModel)
        {
        }
        
        public virtual void TestLeaderboard(TestLevelRootViewModel viewModel)
        {
        }
        
        public virtual void TestAddFriend(TestLevelRootViewModel viewModel)
        {
        }
        
        public virtual void TestRemoveFriend(TestLevelRootViewModel viewModel)
        {
        }
        
        public virtual void TestLinkFacebook(TestLevelRootViewModel viewModel)
        {
        }
        
        public virtual void TestUnlinkFacebook(TestLevelRootViewModel viewModel)
        {
        }

        public virtual void TestGetFriendList(TestLevelRootViewModel viewModel)
        {
        }

        public virtual void TestGetUserData(TestLevelRootViewModel viewModel)
        {
        }
        
        /// <summary>
        /// Last of the hooks. Like the others, its argument can be null when the command's Sender
        /// is not a TestLevelRootViewModel.
        /// </summary>
        public virtual void GetCurrentTime(TestLevelRootViewModel viewModel)
        {
        }

        /// <summary>
        /// Handlers receive the command object, not the view model. Sender as
        /// TestLevelRootViewModel yields null instead of throwing when the sender has another type,
        /// and that null is passed straight to the hook, so overrides should check for it.
        /// </summary>
        public virtual void StartLevelHandler(StartLevelCommand command)
        {
            this.StartLevel(command.Sender as TestLevelRootViewModel);
        }

        public virtual void StartLevelFromJsonHandler(StartLevelFromJsonCommand command)
        {
            this.StartLevelFromJson(command.Sender as TestLevelRootViewModel);
        }
        
        public virtual void TestLoginWithDeviceIdHandler(TestLoginWithDeviceIdCommand command)
        {
            this.TestLoginWithDeviceId(command.Sender as TestLevelRootViewModel);
        }
        
        public virtual void TestRegisterPlayFabUserHandler(TestRegisterPlayFabUserCommand command)
        {
            this.TestRegisterPlayFabUser(command.Sender as TestLevelRootViewModel);
        }
        
        public virtual void TestLoginWithPlayFabHandler(TestLoginWithPlayFabCommand command)
        {
            this.TestLoginWithPlayFab(command.Sender as TestLevelRootViewModel);
        }

        public virtual void TestLoginHandler(TestLoginCommand command)
        {
            this.TestLogin(command.Sender as TestLevelRootViewModel);
        }

        public virtual void TestGetAllUserInfoHandler(TestGetAllUserInfoCommand command)
        {
            this.TestGetAllUserInfo(command.Sender as TestLevelRootViewModel);
        }

        public virtual void TestGetAllUserInfoCacheHandler(TestGetAllUserInfoCacheCommand command)
        {
            this.TestGetAllUserInfoCache(command.Sender as TestLevelRootViewModel);
        }

        public virtual void DebugBtnClickedHandler(DebugBtnClickedCommand command)
        {
            this.DebugBtnClicked(command.Sender as TestLevelRootViewModel);
        }

        public virtual void TestGoClickedHandler(TestGoClickedCommand command)
        {
            this.TestGoClicked(command.Sender as TestLevelRootViewModel);
        }
        
        public virtual void TestCurrencyChange1Handler(TestCurrencyChange1Command command)
        {
            this.TestCurrencyChange1(command.Sender as TestLevelRootViewModel);
        }
        
        public virtual void TestUserDataChange1Handler(TestUserDataChange1Command command)
        {
            this.TestUserDataChange1(command.Sender as TestLevelRootViewModel);
        }
        
        public virtual void TestSaveClickedHandler(TestSaveClickedCommand command)
        {
            this.TestSaveClicked(command.Sender as TestLevelRootViewModel);
        }
        
        public virtual void TestFinishStageClickedHandler(TestFinishStageClickedCommand command)
        {
            this.TestFinishStageClicked(command.Sender as TestLevelRootViewModel);
        }
        
        public virtual void TestLeaderboardHandler(TestLeaderboardCommand command)
        {
            this.TestLeaderboard(command.Sender as TestLevelRootViewModel);
        }
        
        public virtual void TestAddFriendHandler(TestAddFriendCommand command)
        {
            this.TestAddFriend(command.Sender as TestLevelRootViewModel);
        }
        
        public virtual void TestRemoveFriendHandler(TestRemoveFriendCommand command)
        {
            this.TestRemoveFriend(command.Sender as TestLevelRootViewModel);
        }
        
        public virtual void TestLinkFacebookHandler(TestLinkFacebookCommand command)
        {
            this.TestLinkFacebook(command.Sender as TestLevelRootViewModel);
        }
        
        public virtual void TestUnlinkFacebookHandler(TestUnlinkFacebookCommand command)
        {
            this.TestUnlinkFacebook(command.Sender as TestLevelRootViewModel);
        }

        public virtual void TestGetFriendListHandler(TestGetFriendListCommand command)
        {
            this.TestGetFriendList(command.Sender as TestLevelRootViewModel);
        }

        public virtual void TestGetUserDataHandler(TestGetUserDataCommand command)
        {
            this.TestGetUserData(command.Sender as TestLevelRootViewModel);
        }

        /// <summary>
        /// Follows the same pattern as every handler above: one as-cast of Sender, then a call to
        /// the like-named hook. Overriding a handler instead of its hook bypasses that hook
        /// entirely, so an override of the hook alone would no longer run.
        /// </summary>
        public virtual void GetCurrentTimeHandler(GetCurrentTimeCommand command)
        {
            this.GetCurrentTime(command.Sender as TestLevelRootViewModel);
        }
    }
}
