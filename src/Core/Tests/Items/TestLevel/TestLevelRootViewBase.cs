/*
 * Connects a uFrame MVVM view to a TestLevelRootViewModel. Values serialized on the component seed
 * the view model's LevelId, PlayFabDebugText, PlayFabId and FacebookInfo in InitializeViewModel.
 * Bind then attaches each assigned Unity UI Text, Button or InputField to its view model property
 * or command, as long as its _Bind toggle is set. Bind ends by starting a LevelId subscription fed
 * from UpdateAsObservable. The Execute methods let code fire the same commands as the buttons by
 * pushing command objects into the view model's command streams.
 */
using System;
using System.Linq;
using UniRx;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine;
using uFrame.MVVM.Bindings;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.Serialization;
using UnityEngine.EventSystems;
using RenleDor.AEX;

namespace RenleDor.AEX
{
    /// <summary>
    /// Derive from this class to change behaviour. Every binding, LevelId hook and Execute method
    /// is virtual, so a subclass can replace any single step without copying Bind.
    /// </summary>
    public class TestLevelRootViewBase : ViewBase
    {
        /// <summary>
        /// Holds the current LevelId subscription so ResetLevelId can end it before starting a new
        /// one. It stays null until the first ResetLevelId call.
        /// </summary>
        private IDisposable _LevelIdDisposable;

		/// <summary>
		/// Starting LevelId that InitializeViewModel copies into the view model. It is hidden in
		/// the inspector and grouped under "View Model Properties" for uFrame's own editor.
		/// </summary>
		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public int _LevelId;
			
		/// <summary>
		/// Starting PlayFabDebugText that InitializeViewModel copies into the view model before any
		/// binding exists.
		/// </summary>
		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public string _PlayFabDebugText;
			
		/// <summary>
		/// Starting PlayFabId that InitializeViewModel copies into the view model. The InputField
		/// bound in Bind then edits that same property.
		/// </summary>
		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public string _PlayFabId;
			
		/// <summary>
		/// Starting FacebookInfo that InitializeViewModel copies into the view model. It is shown
		/// through _FacebookInfoInput once Bind runs.
		/// </summary>
		[SerializeField]
		[UFGroup("View Model Properties")]
		[HideInInspector]
		public string _FacebookInfo;

		/// <summary>
		/// A Text component can only display, so this widget shows PlayFabDebugTextProperty and
		/// takes no input. FormerlySerializedAs lets Unity load a reference saved under the
		/// lowercase "input" name into this field.
		/// </summary>
		[FormerlySerializedAs("_PlayFabDebugTextinput")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("PlayFabDebugText")]
		protected Text _PlayFabDebugTextInput = default; 
		/// <summary>
		/// When false, Bind skips this widget entirely, so _PlayFabDebugTextInput may then be left
		/// unassigned. Every _Bind flag below works the same way for its own widget and defaults to
		/// true.
		/// </summary>
		[UFToggleGroup("PlayFabDebugText")]
		[HideInInspector]
		public bool _BindPlayFabDebugText = true;

		/// <summary>
		/// Each Button field follows this pattern. Its UFGroup name matches the _Bind toggle after
		/// it, which lets the editor show the widget under its toggle. FormerlySerializedAs keeps
		/// references saved under the "button" spelling.
		/// </summary>
		[FormerlySerializedAs("_StartLevelbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("StartLevel")]
		protected Button _StartLevelButton = default; 
		[UFToggleGroup("StartLevel")]
		[HideInInspector]
		public bool _BindStartLevel = true;

		[FormerlySerializedAs("_StartLevelFromJsonbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("StartLevelFromJson")]
		protected Button _StartLevelFromJsonButton = default; 
		[UFToggleGroup("StartLevelFromJson")]
		[HideInInspector]
		public bool _BindStartLevelFromJson = true;

		[FormerlySerializedAs("_TestLoginWithDeviceIdbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestLoginWithDeviceId")]
		protected Button _TestLoginWithDeviceIdButton = default; 
		[UFToggleGroup("TestLoginWithDeviceId")]
		[HideInInspector]
		public bool _BindTestLoginWithDeviceId = true;

		[FormerlySerializedAs("_TestRegisterPlayFabUserbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestRegisterPlayFabUser")]
		protected Button _TestRegisterPlayFabUserButton = default; 
		[UFToggleGroup("TestRegisterPlayFabUser")]
		[HideInInspector]
		public bool _BindTestRegisterPlayFabUser = true;

		[FormerlySerializedAs("_TestLoginWithPlayFabbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestLoginWithPlayFab")]
		protected Button _TestLoginWithPlayFabButton = default; 
		[UFToggleGroup("TestLoginWithPlayFab")]
		[HideInInspector]
		public bool _BindTestLoginWithPlayFab = true;

		[FormerlySerializedAs("_TestLoginbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestLogin")]
		protected Button _TestLoginButton = default; 
		[UFToggleGroup("TestLogin")]
		[HideInInspector]
		public bool _BindTestLogin = true;

		[FormerlySerializedAs("_TestGetAllUserInfobutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestGetAllUserInfo")]
		protected Button _TestGetAllUserInfoButton = default; 
		[UFToggleGroup("TestGetAllUserInfo")]
		[HideInInspector]
		public bool _BindTestGetAllUserInfo = true;

		[FormerlySerializedAs("_TestGetAllUserInfoCachebutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestGetAllUserInfoCache")]
		protected Button _TestGetAllUserInfoCacheButton = default; 
		[UFToggleGroup("TestGetAllUserInfoCache")]
		[HideInInspector]
		public bool _BindTestGetAllUserInfoCache = true;

		[FormerlySerializedAs("_TestGoClickedbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestGoClicked")]
		protected Button _TestGoClickedButton = default; 
		[UFToggleGroup("TestGoClicked")]
		[HideInInspector]
		public bool _BindTestGoClicked = true;

		[FormerlySerializedAs("_TestCurrencyChange1button")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestCurrencyChange1")]
		protected Button _TestCurrencyChange1Button = default; 
		[UFToggleGroup("TestCurrencyChange1")]
		[HideInInspector]
		public bool _BindTestCurrencyChange1 = true;

		[FormerlySerializedAs("_TestUserDataChange1button")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestUserDataChange1")]
		protected Button _TestUserDataChange1Button = default; 
		[UFToggleGroup("TestUserDataChange1")]
		[HideInInspector]
		public bool _BindTestUserDataChange1 = true;

		[FormerlySerializedAs("_TestSaveClickedbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestSaveClicked")]
		protected Button _TestSaveClickedButton = default; 
		[UFToggleGroup("TestSaveClicked")]
		[HideInInspector]
		public bool _BindTestSaveClicked = true;

		[FormerlySerializedAs("_TestFinishStageClickedbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestFinishStageClicked")]
		protected Button _TestFinishStageClickedButton = default; 
		[UFToggleGroup("TestFinishStageClicked")]
		[HideInInspector]
		public bool _BindTestFinishStageClicked = true;

		[FormerlySerializedAs("_TestLeaderboardbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestLeaderboard")]
		protected Button _TestLeaderboardButton = default; 
		[UFToggleGroup("TestLeaderboard")]
		[HideInInspector]
		public bool _BindTestLeaderboard = true;

		/// <summary>
		/// This is the only InputField here. Bind ties it to PlayFabIdProperty, the same property
		/// that _PlayFabId seeds.
		/// </summary>
		[FormerlySerializedAs("_PlayFabIdinput")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("PlayFabId")]
		protected InputField _PlayFabIdInput = default; 
		[UFToggleGroup("PlayFabId")]
		[HideInInspector]
		public bool _BindPlayFabId = true;

		[FormerlySerializedAs("_TestAddFriendbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestAddFriend")]
		protected Button _TestAddFriendButton = default; 
		[UFToggleGroup("TestAddFriend")]
		[HideInInspector]
		public bool _BindTestAddFriend = true;

		[FormerlySerializedAs("_TestRemoveFriendbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestRemoveFriend")]
		protected Button _TestRemoveFriendButton = default; 
		[UFToggleGroup("TestRemoveFriend")]
		[HideInInspector]
		public bool _BindTestRemoveFriend = true;

		[FormerlySerializedAs("_TestLinkFacebookbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestLinkFacebook")]
		protected Button _TestLinkFacebookButton = default; 
		[UFToggleGroup("TestLinkFacebook")]
		[HideInInspector]
		public bool _BindTestLinkFacebook = true;

		[FormerlySerializedAs("_TestUnlinkFacebookbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestUnlinkFacebook")]
		protected Button _TestUnlinkFacebookButton = default; 
		[UFToggleGroup("TestUnlinkFacebook")]
		[HideInInspector]
		public bool _BindTestUnlinkFacebook = true;

		/// <summary>
		/// Displays FacebookInfoProperty, which is seeded from _FacebookInfo in
		/// InitializeViewModel.
		/// </summary>
		[FormerlySerializedAs("_FacebookInfoinput")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("FacebookInfo")]
		protected Text _FacebookInfoInput = default; 
		[UFToggleGroup("FacebookInfo")]
		[HideInInspector]
		public bool _BindFacebookInfo = true;

		[FormerlySerializedAs("_TestGetFriendListbutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestGetFriendList")]
		protected Button _TestGetFriendListButton = default; 
		[UFToggleGroup("TestGetFriendList")]
		[HideInInspector]
		public bool _BindTestGetFriendList = true;

		[FormerlySerializedAs("_TestGetUserDatabutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("TestGetUserData")]
		protected Button _TestGetUserDataButton = default; 
		[UFToggleGroup("TestGetUserData")]
		[HideInInspector]
		public bool _BindTestGetUserData = true;

		[FormerlySerializedAs("_GetCurrentTimebutton")]
		[SerializeField]
		[HideInInspector]
		[UFGroup("GetCurrentTime")]
		protected Button _GetCurrentTimeButton = default; 
		[UFToggleGroup("GetCurrentTime")]
		[HideInInspector]
		public bool _BindGetCurrentTime = true;
		/// <summary>
		/// Returns the base identifier unchanged. The override only gives subclasses a place to
		/// supply their own identifier.
		/// </summary>
		public override string DefaultIdentifier
		{
			get
			{
				return base.DefaultIdentifier;
			}
		}
        /// <summary>
        /// Tells the framework which view model type this view works with. It must match the cast
        /// made in TestLevelRoot and InitializeViewModel.
        /// </summary>
        public override Type ViewModelType
        {
            get { return typeof(TestLevelRootViewModel); }
        }
        
        /// <summary>
        /// Typed access to the bound view model. The cast throws InvalidCastException if
        /// ViewModelObject holds another view model type, so use this only once a
        /// TestLevelRootViewModel is attached.
        /// </summary>
        public TestLevelRootViewModel TestLevelRoot
        {
            get{ return (TestLevelRootViewModel)ViewModelObject; }
        }
        

        /// <summary>
        /// Bind calls this last. Calling it again replaces the LevelId source, for example after a
        /// subclass changes what GetLevelIdObservable returns.
        /// </summary>
        public virtual void ResetLevelId()
        {
            // Dispose the old subscription first. Otherwise both streams would keep writing into
            // LevelIdProperty and the values would overwrite each other.
            if (_LevelIdDisposable != null) _LevelIdDisposable.Dispose();
            // LevelIdProperty acts as the observer here, so each emitted int becomes the new
            // LevelId. DisposeWith(this) ties the subscription to this view's lifetime, so it ends
            // with the view even if ResetLevelId is never called again.
            _LevelIdDisposable = GetLevelIdObservable()
               .Subscribe(TestLevelRoot.LevelIdProperty).DisposeWith(this);
        }
        
        /// <summary>
        /// Default source for LevelId. With this default, every update tick writes 0. For example,
        /// a _LevelId of 5 copied in InitializeViewModel becomes 0 after the first tick unless a
        /// subclass overrides this method or GetLevelIdObservable.
        /// </summary>
        protected virtual int CalculateLevelId()
        {
            return 0;
        }

        /// <summary>
        /// Override this to drive LevelId from some other stream. ResetLevelId subscribes to
        /// whatever it returns.
        /// </summary>
        protected virtual IObservable<int> GetLevelIdObservable()
        {
            // CalculateLevelId is evaluated again for every value UpdateAsObservable emits. An
            // override should therefore be cheap and free of side effects.
            return UpdateAsObservable().Select(p => CalculateLevelId());
        }
        
        /// <summary>
        /// The framework calls this with the freshly created view model. It copies the serialized
        /// seed values in before Bind attaches any widgets.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            // The base runs first so that any defaults it sets are overwritten by the component's
            // serialized values, not the other way around.
            base.InitializeViewModel(model);
            // A model of another type throws InvalidCastException here, before any value is
            // copied.
            var cast = (TestLevelRootViewModel)model;
            // Only these four properties are seeded. Commands have no serialized state to copy.
            cast.LevelId = _LevelId;
            cast.PlayFabDebugText = _PlayFabDebugText;
            cast.PlayFabId = _PlayFabId;
            cast.FacebookInfo = _FacebookInfo;
        }

        /// <summary>
        /// Uses the view model prepared by InitializeViewModel and attaches each enabled widget in
        /// turn. A widget whose toggle is set but whose field is unassigned is still passed to the
        /// binding helper.
        /// </summary>
        public override void Bind()
        {
            // The base binding runs before the widgets are attached, so the view model is
            // connected when the helpers read TestLevelRoot.
            base.Bind();
            // The toggle is the only check before binding. A cleared flag leaves the widget
            // unbound even if it is assigned.
            if (_BindPlayFabDebugText)
            {
                // Shows PlayFabDebugTextProperty in the Text component as the property changes.
                this.BindTextToProperty(_PlayFabDebugTextInput, TestLevelRoot.PlayFabDebugTextProperty);
            }
            
            // Each button binding from here on sends a click to the matching view model command,
            // just as the parameterless Execute method of the same name does.
            if (_BindStartLevel)
            {
                this.BindButtonToCommand(_StartLevelButton, TestLevelRoot.StartLevel);
            }
            
            if (_BindStartLevelFromJson)
            {
                this.BindButtonToCommand(_StartLevelFromJsonButton, TestLevelRoot.StartLevelFromJson);
            }
            
            if (_BindTestLoginWithDeviceId)
            {
                this.BindButtonToCommand(_TestLoginWithDeviceIdButton, TestLevelRoot.TestLoginWithDeviceId);
            }
            
            if (_BindTestRegisterPlayFabUser)
            {
                this.BindButtonToCommand(_TestRegisterPlayFabUserButton, TestLevelRoot.TestRegisterPlayFabUser);
            }
            
            if (_BindTestLoginWithPlayFab)
            {
                this.BindButtonToCommand(_TestLoginWithPlayFabButton, TestLevelRoot.TestLoginWithPlayFab);
            }
            
            if (_BindTestLogin)
            {
                this.BindButtonToCommand(_TestLoginButton, TestLevelRoot.TestLogin);
            }
            
            if (_BindTestGetAllUserInfo)
            {
                this.BindButtonToCommand(_TestGetAllUserInfoButton, TestLevelRoot.TestGetAllUserInfo);
            }
            
            if (_BindTestGetAllUserInfoCache)
            {
                this.BindButtonToCommand(_TestGetAllUserInfoCacheButton, TestLevelRoot.TestGetAllUserInfoCache);
            }
            
            if (_BindTestGoClicked)
            {
                this.BindButtonToCommand(_TestGoClickedButton, TestLevelRoot.TestGoClicked);
            }
            
            if (_BindTestCurrencyChange1)
            {
                this.BindButtonToCommand(_TestCurrencyChange1Button, TestLevelRoot.TestCurrencyChange1);
            }
            
            if (_BindTestUserDataChange1)
            {
                this.BindButtonToCommand(_TestUserDataChange1Button, TestLevelRoot.TestUserDataChange1);
            }
            
            if (_BindTestSaveClicked)
            {
                this.BindButtonToCommand(_TestSaveClickedButton, TestLevelRoot.TestSaveClicked);
            }
            
            if (_BindTestFinishStageClicked)
            {
                this.BindButtonToCommand(_TestFinishStageClickedButton, TestLevelRoot.TestFinishStageClicked);
            }
            
            if (_BindTestLeaderboard)
            {
                this.BindButtonToCommand(_TestLeaderboardButton, TestLevelRoot.TestLeaderboard);
            }
            
            // The InputField binding sits among the button bindings, but like them it depends only
            // on its own toggle.
            if (_BindPlayFabId)
            {
                // Links the InputField to PlayFabIdProperty, so the field and the property share
                // the same value.
                this.BindInputFieldToProperty(_PlayFabIdInput, TestLevelRoot.PlayFabIdProperty);
            }
            
            if (_BindTestAddFriend)
            {
                this.BindButtonToCommand(_TestAddFriendButton, TestLevelRoot.TestAddFriend);
            }
            
            if (_BindTestRemoveFriend)
            {
                this.BindButtonToCommand(_TestRemoveFriendButton, TestLevelRoot.TestRemoveFriend);
            }
            
            if (_BindTestLinkFacebook)
            {
                this.BindButtonToCommand(_TestLinkFacebookButton, TestLevelRoot.TestLinkFacebook);
            }
            
            if (_BindTestUnlinkFacebook)
            {
                this.BindButtonToCommand(_TestUnlinkFacebookButton, TestLevelRoot.TestUnlinkFacebook);
            }
            
            // Second Text binding. It is display-only, like the PlayFabDebugText one.
            if (_BindFacebookInfo)
            {
                // Shows FacebookInfoProperty in the Text component.
                this.BindTextToProperty(_FacebookInfoInput, TestLevelRoot.FacebookInfoProperty);
            }
            
            if (_BindTestGetFriendList)
            {
                this.BindButtonToCommand(_TestGetFriendListButton, TestLevelRoot.TestGetFriendList);
            }
            
            if (_BindTestGetUserData)
            {
                this.BindButtonToCommand(_TestGetUserDataButton, TestLevelRoot.TestGetUserData);
            }
            
            if (_BindGetCurrentTime)
            {
                this.BindButtonToCommand(_GetCurrentTimeButton, TestLevelRoot.GetCurrentTime);
            }
            

            // Starts the LevelId subscription only after every widget is bound. It runs every time
            // Bind runs, and each run disposes the previous subscription.
            ResetLevelId();
        }

		/// <summary>
		/// The parameterless Execute methods each create a new, empty command with Sender set to
		/// the bound view model. They then publish it on the command stream of the same name, which
		/// is the same path a bound button click takes.
		/// </summary>
		public virtual void ExecuteStartLevel()
		{
			// Sender is set to the view model rather than to this view, so handlers see the view
			// model as the origin.
			var command = new StartLevelCommand() { Sender = TestLevelRoot };
			// OnNext hands the command to whatever has subscribed to the StartLevel stream.
			// Nothing happens here if no handler is subscribed.
			TestLevelRoot.StartLevel.OnNext(command);
		}

		public virtual void ExecuteStartLevelFromJson()
		{
			var command = new StartLevelFromJsonCommand() { Sender = TestLevelRoot };
			TestLevelRoot.StartLevelFromJson.OnNext(command);
		}

		public virtual void ExecuteTestLoginWithDeviceId()
		{
			var command = new TestLoginWithDeviceIdCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestLoginWithDeviceId.OnNext(command);
		}

		public virtual void ExecuteTestRegisterPlayFabUser()
		{
			var command = new TestRegisterPlayFabUserCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestRegisterPlayFabUser.OnNext(command);
		}

		public virtual void ExecuteTestLoginWithPlayFab()
		{
			var command = new TestLoginWithPlayFabCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestLoginWithPlayFab.OnNext(command);
		}

		public virtual void ExecuteTestLogin()
		{
			var command = new TestLoginCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestLogin.OnNext(command);
		}

		public virtual void ExecuteTestGetAllUserInfo()
		{
			var command = new TestGetAllUserInfoCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestGetAllUserInfo.OnNext(command);
		}

		public virtual void ExecuteTestGetAllUserInfoCache()
		{
			var command = new TestGetAllUserInfoCacheCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestGetAllUserInfoCache.OnNext(command);
		}

		/// <summary>
		/// This class has no button or binding for DebugBtnClicked. It is reached here only through
		/// this method and its overload below.
		/// </summary>
		public virtual void ExecuteDebugBtnClicked()
		{
			var command = new DebugBtnClickedCommand() { Sender = TestLevelRoot };
			TestLevelRoot.DebugBtnClicked.OnNext(command);
		}

		public virtual void ExecuteTestGoClicked()
		{
			var command = new TestGoClickedCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestGoClicked.OnNext(command);
		}

		public virtual void ExecuteTestCurrencyChange1()
		{
			var command = new TestCurrencyChange1Command() { Sender = TestLevelRoot };
			TestLevelRoot.TestCurrencyChange1.OnNext(command);
		}

		public virtual void ExecuteTestUserDataChange1()
		{
			var command = new TestUserDataChange1Command() { Sender = TestLevelRoot };
			TestLevelRoot.TestUserDataChange1.OnNext(command);
		}

		public virtual void ExecuteTestSaveClicked()
		{
			var command = new TestSaveClickedCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestSaveClicked.OnNext(command);
		}

		public virtual void ExecuteTestFinishStageClicked()
		{
			var command = new TestFinishStageClickedCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestFinishStageClicked.OnNext(command);
		}

		public virtual void ExecuteTestLeaderboard()
		{
			var command = new TestLeaderboardCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestLeaderboard.OnNext(command);
		}

		public virtual void ExecuteTestAddFriend()
		{
			var command = new TestAddFriendCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestAddFriend.OnNext(command);
		}

		public virtual void ExecuteTestRemoveFriend()
		{
			var command = new TestRemoveFriendCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestRemoveFriend.OnNext(command);
		}

		public virtual void ExecuteTestLinkFacebook()
		{
			var command = new TestLinkFacebookCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestLinkFacebook.OnNext(command);
		}

		public virtual void ExecuteTestUnlinkFacebook()
		{
			var command = new TestUnlinkFacebookCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestUnlinkFacebook.OnNext(command);
		}

		public virtual void ExecuteTestGetFriendList()
		{
			var command = new TestGetFriendListCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestGetFriendList.OnNext(command);
		}

		public virtual void ExecuteTestGetUserData()
		{
			var command = new TestGetUserDataCommand() { Sender = TestLevelRoot };
			TestLevelRoot.TestGetUserData.OnNext(command);
		}

		/// <summary>
		/// Last of the parameterless forms. Each one builds a fresh command per call, so no command
		/// object is reused between calls.
		/// </summary>
		public virtual void ExecuteGetCurrentTime()
		{
			var command = new GetCurrentTimeCommand() { Sender = TestLevelRoot };
			TestLevelRoot.GetCurrentTime.OnNext(command);
		}

		/// <summary>
		/// The overloads that take a command let the caller fill in the command's other fields
		/// first. Sender is always overwritten with the bound view model before the command is
		/// published.
		/// </summary>
		public virtual void ExecuteStartLevel(StartLevelCommand command)
		{
			// Any Sender the caller set is replaced here, so the command always reports this view
			// model as its origin.
			command.Sender = TestLevelRoot;
			TestLevelRoot.StartLevel.OnNext(command);
		}

		public virtual void ExecuteStartLevelFromJson(StartLevelFromJsonCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.StartLevelFromJson.OnNext(command);
		}

		public virtual void ExecuteTestLoginWithDeviceId(TestLoginWithDeviceIdCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestLoginWithDeviceId.OnNext(command);
		}

		public virtual void ExecuteTestRegisterPlayFabUser(TestRegisterPlayFabUserCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestRegisterPlayFabUser.OnNext(command);
		}

		public virtual void ExecuteTestLoginWithPlayFab(TestLoginWithPlayFabCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestLoginWithPlayFab.OnNext(command);
		}

		public virtual void ExecuteTestLogin(TestLoginCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestLogin.OnNext(command);
		}

		public virtual void ExecuteTestGetAllUserInfo(TestGetAllUserInfoCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestGetAllUserInfo.OnNext(command);
		}

		public virtual void ExecuteTestGetAllUserInfoCache(TestGetAllUserInfoCacheCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestGetAllUserInfoCache.OnNext(command);
		}

		/// <summary>
		/// Same pattern as the other overloads. It overwrites Sender and then publishes on
		/// DebugBtnClicked, which has no UI binding in this class.
		/// </summary>
		public virtual void ExecuteDebugBtnClicked(DebugBtnClickedCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.DebugBtnClicked.OnNext(command);
		}

		public virtual void ExecuteTestGoClicked(TestGoClickedCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestGoClicked.OnNext(command);
		}

		public virtual void ExecuteTestCurrencyChange1(TestCurrencyChange1Command command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestCurrencyChange1.OnNext(command);
		}

		public virtual void ExecuteTestUserDataChange1(TestUserDataChange1Command command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestUserDataChange1.OnNext(command);
		}

		public virtual void ExecuteTestSaveClicked(TestSaveClickedCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestSaveClicked.OnNext(command);
		}

		public virtual void ExecuteTestFinishStageClicked(TestFinishStageClickedCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestFinishStageClicked.OnNext(command);
		}

		public virtual void ExecuteTestLeaderboard(TestLeaderboardCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestLeaderboard.OnNext(command);
		}

		public virtual void ExecuteTestAddFriend(TestAddFriendCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestAddFriend.OnNext(command);
		}

		public virtual void ExecuteTestRemoveFriend(TestRemoveFriendCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestRemoveFriend.OnNext(command);
		}

		public virtual void ExecuteTestLinkFacebook(TestLinkFacebookCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestLinkFacebook.OnNext(command);
		}

		public virtual void ExecuteTestUnlinkFacebook(TestUnlinkFacebookCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestUnlinkFacebook.OnNext(command);
		}

		public virtual void ExecuteTestGetFriendList(TestGetFriendListCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestGetFriendList.OnNext(command);
		}

		public virtual void ExecuteTestGetUserData(TestGetUserDataCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.TestGetUserData.OnNext(command);
		}

		/// <summary>
		/// Final overload. It follows the same steps: overwrite Sender, then publish on the
		/// GetCurrentTime stream.
		/// </summary>
		public virtual void ExecuteGetCurrentTime(GetCurrentTimeCommand command)
		{
			command.Sender = TestLevelRoot;
			TestLevelRoot.GetCurrentTime.OnNext(command);
		}

	}
}
