/*
 * Declares a view model that offers four observable values and twenty-two parameterless commands
 * to bound views, plus a concrete subclass that adds nothing of its own. Nothing is usable until
 * Bind runs, because Bind creates every Signal and every P instance, and the plain-typed wrappers
 * such as LevelId read straight through those instances. Views start work through the Execute
 * methods, each of which pushes a freshly built, empty command object through its Signal.
 * FillCommands and FillProperties hand the same signals and P instances to the framework as
 * name-tagged lists. Read and Write persist only LevelId, so the three string values are not
 * restored by a load.
 */
using System.Xml.Schema;
using System.Collections.Generic;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using uFrame.Serialization;
using UnityEngine;

namespace RenleDor.AEX
{
    /// <summary>
    /// Base class that holds all of the state; every member is virtual, so a derived type can
    /// replace individual getters, setters or Execute methods.
    /// </summary>
    public class TestLevelRootViewModelBase : uFrame.MVVM.ViewModel
    {
		
		/// <summary>
		/// Backing observable for LevelId; it is null from construction until Bind assigns it, and
		/// it is the only value that Read and Write carry.
		/// </summary>
		private P<int> _LevelIdProperty;
		
		/// <summary>
		/// Like the LevelId backing field, this field and the next two string observables are null
		/// until Bind runs; unlike it, they take no part in Read or Write.
		/// </summary>
		private P<string> _PlayFabDebugTextProperty;
		
		private P<string> _PlayFabIdProperty;
		
		private P<string> _FacebookInfoProperty;
		
		/// <summary>
		/// Backing field for the first of twenty-two command signals; each stays null until Bind,
		/// so Bind has to come before any Execute call or FillCommands.
		/// </summary>
		private Signal<StartLevelCommand> _StartLevel;
		
		private Signal<StartLevelFromJsonCommand> _StartLevelFromJson;
		
		private Signal<TestLoginWithDeviceIdCommand> _TestLoginWithDeviceId;
		
		private Signal<TestRegisterPlayFabUserCommand> _TestRegisterPlayFabUser;
		
		private Signal<TestLoginWithPlayFabCommand> _TestLoginWithPlayFab;
		
		private Signal<TestLoginCommand> _TestLogin;
		
		private Signal<TestGetAllUserInfoCommand> _TestGetAllUserInfo;
		
		private Signal<TestGetAllUserInfoCacheCommand> _TestGetAllUserInfoCache;
		
		private Signal<DebugBtnClickedCommand> _DebugBtnClicked;
		
		private Signal<TestGoClickedCommand> _TestGoClicked;
		
		private Signal<TestCurrencyChange1Command> _TestCurrencyChange1;
		
		private Signal<TestUserDataChange1Command> _TestUserDataChange1;
		
		private Signal<TestSaveClickedCommand> _TestSaveClicked;
		
		private Signal<TestFinishStageClickedCommand> _TestFinishStageClicked;
		
		private Signal<TestLeaderboardCommand> _TestLeaderboard;
		
		private Signal<TestAddFriendCommand> _TestAddFriend;
		
		private Signal<TestRemoveFriendCommand> _TestRemoveFriend;
		
		private Signal<TestLinkFacebookCommand> _TestLinkFacebook;
		
		private Signal<TestUnlinkFacebookCommand> _TestUnlinkFacebook;
		
		private Signal<TestGetFriendListCommand> _TestGetFriendList;
		
		private Signal<TestGetUserDataCommand> _TestGetUserData;
		
		private Signal<GetCurrentTimeCommand> _GetCurrentTime;
		
        /// <summary>
        /// Only forwards the aggregator to the base; no signal or P instance exists after
        /// construction, which is why Bind must follow before the members are used.
        /// </summary>
        public TestLevelRootViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

		/// <summary>
		/// Exposes the P instance itself rather than its value; assigning a new instance here
		/// redirects both the LevelId wrapper and FillProperties, since both read the same backing
		/// field.
		/// </summary>
		public virtual P<int> LevelIdProperty
		{
			get
			{
				return this._LevelIdProperty;
			}
			set
			{
				this._LevelIdProperty = value;
			}
		}
		
		public virtual P<string> PlayFabDebugTextProperty
		{
			get
			{
				return this._PlayFabDebugTextProperty;
			}
			set
			{
				this._PlayFabDebugTextProperty = value;
			}
		}
		
		public virtual P<string> PlayFabIdProperty
		{
			get
			{
				return this._PlayFabIdProperty;
			}
			set
			{
				this._PlayFabIdProperty = value;
			}
		}
		
		public virtual P<string> FacebookInfoProperty
		{
			get
			{
				return this._FacebookInfoProperty;
			}
			set
			{
				this._FacebookInfoProperty = value;
			}
		}
		
		/// <summary>
		/// Plain-int view of the observable: get and set both go through LevelIdProperty.Value, so
		/// LevelId = 5 stores 5 inside the current P instance, and any use before Bind dereferences
		/// a null property.
		/// </summary>
		public virtual int LevelId
		{
			get
			{
				return LevelIdProperty.Value;
			}
			set
			{
				LevelIdProperty.Value = value;
			}
		}
		
		/// <summary>
		/// Same pass-through pattern as LevelId, and PlayFabId and FacebookInfo below follow it
		/// too; none of the three is written by Write, so values set here do not survive a save and
		/// load.
		/// </summary>
		public virtual string PlayFabDebugText
		{
			get
			{
				return PlayFabDebugTextProperty.Value;
			}
			set
			{
				PlayFabDebugTextProperty.Value = value;
			}
		}
		
		public virtual string PlayFabId
		{
			get
			{
				return PlayFabIdProperty.Value;
			}
			set
			{
				PlayFabIdProperty.Value = value;
			}
		}
		
		public virtual string FacebookInfo
		{
			get
			{
				return FacebookInfoProperty.Value;
			}
			set
			{
				FacebookInfoProperty.Value = value;
			}
		}
		
		/// <summary>
		/// Signal properties have setters, so a derived type can swap in its own Signal; Bind
		/// assigns through these virtual setters, so an overriding setter does see the initial
		/// instance.
		/// </summary>
		public virtual Signal<StartLevelCommand> StartLevel
		{
			get
			{
				return this._StartLevel;
			}
			set
			{
				this._StartLevel = value;
			}
		}
		
		public virtual Signal<StartLevelFromJsonCommand> StartLevelFromJson
		{
			get
			{
				return this._StartLevelFromJson;
			}
			set
			{
				this._StartLevelFromJson = value;
			}
		}
		
		public virtual Signal<TestLoginWithDeviceIdCommand> TestLoginWithDeviceId
		{
			get
			{
				return this._TestLoginWithDeviceId;
			}
			set
			{
				this._TestLoginWithDeviceId = value;
			}
		}
		
		public virtual Signal<TestRegisterPlayFabUserCommand> TestRegisterPlayFabUser
		{
			get
			{
				return this._TestRegisterPlayFabUser;
			}
			set
			{
				this._TestRegisterPlayFabUser = value;
			}
		}
		
		public virtual Signal<TestLoginWithPlayFabCommand> TestLoginWithPlayFab
		{
			get
			{
				return this._TestLoginWithPlayFab;
			}
			set
			{
				this._TestLoginWithPlayFab = value;
			}
		}
		
		public virtual Signal<TestLoginCommand> TestLogin
		{
			get
			{
				return this._TestLogin;
			}
			set
			{
				this._TestLogin = value;
			}
		}
		
		public virtual Signal<TestGetAllUserInfoCommand> TestGetAllUserInfo
		{
			get
			{
				return this._TestGetAllUserInfo;
			}
			set
			{
				this._TestGetAllUserInfo = value;
			}
		}
		
		public virtual Signal<TestGetAllUserInfoCacheCommand> TestGetAllUserInfoCache
		{
			get
			{
				return this._TestGetAllUserInfoCache;
			}
			set
			{
				this._TestGetAllUserInfoCache = value;
			}
		}
		
		public virtual Signal<DebugBtnClickedCommand> DebugBtnClicked
		{
			get
			{
				return this._DebugBtnClicked;
			}
			set
			{
				this._DebugBtnClicked = value;
			}
		}
		
		public virtual Signal<TestGoClickedCommand> TestGoClicked
		{
			get
			{
				return this._TestGoClicked;
			}
			set
			{
				this._TestGoClicked = value;
			}
		}
		
		public virtual Signal<TestCurrencyChange1Command> TestCurrencyChange1
		{
			get
			{
				return this._TestCurrencyChange1;
			}
			set
			{
				this._TestCurrencyChange1 = value;
			}
		}
		
		public virtual Signal<TestUserDataChange1Command> TestUserDataChange1
		{
			get
			{
				return this._TestUserDataChange1;
			}
			set
			{
				this._TestUserDataChange1 = value;
			}
		}
		
		public virtual Signal<TestSaveClickedCommand> TestSaveClicked
		{
			get
			{
				return this._TestSaveClicked;
			}
			set
			{
				this._TestSaveClicked = value;
			}
		}
		
		public virtual Signal<TestFinishStageClickedCommand> TestFinishStageClicked
		{
			get
			{
				return this._TestFinishStageClicked;
			}
			set
			{
				this._TestFinishStageClicked = value;
			}
		}
		
		public virtual Signal<TestLeaderboardCommand> TestLeaderboard
		{
			get
			{
				return this._TestLeaderboard;
			}
			set
			{
				this._TestLeaderboard = value;
			}
		}
		
		public virtual Signal<TestAddFriendCommand> TestAddFriend
		{
			get
			{
				return this._TestAddFriend;
			}
			set
			{
				this._TestAddFriend = value;
			}
		}
		
		public virtual Signal<TestRemoveFriendCommand> TestRemoveFriend
		{
			get
			{
				return this._TestRemoveFriend;
			}
			set
			{
				this._TestRemoveFriend = value;
			}
		}
		
		public virtual Signal<TestLinkFacebookCommand> TestLinkFacebook
		{
			get
			{
				return this._TestLinkFacebook;
			}
			set
			{
				this._TestLinkFacebook = value;
			}
		}
		
		public virtual Signal<TestUnlinkFacebookCommand> TestUnlinkFacebook
		{
			get
			{
				return this._TestUnlinkFacebook;
			}
			set
			{
				this._TestUnlinkFacebook = value;
			}
		}
		
		public virtual Signal<TestGetFriendListCommand> TestGetFriendList
		{
			get
			{
				return this._TestGetFriendList;
			}
			set
			{
				this._TestGetFriendList = value;
			}
		}
		
		public virtual Signal<TestGetUserDataCommand> TestGetUserData
		{
			get
			{
				return this._TestGetUserData;
			}
			set
			{
				this._TestGetUserData = value;
			}
		}
		
		public virtual Signal<GetCurrentTimeCommand> GetCurrentTime
		{
			get
			{
				return this._GetCurrentTime;
			}
			set
			{
				this._GetCurrentTime = value;
			}
		}
		
        /// <summary>
        /// Creates all state in a fixed order: first the base, then the twenty-two signals through
        /// their property setters, then the four P instances written straight to their fields.
        /// Because the P fields bypass the virtual setters, an override of a P property setter is
        /// not called here. Calling Bind a second time replaces every signal and P instance with a
        /// new one.
        /// </summary>
        public override void Bind()
        {
            // On the first Bind, every local signal and property is still null while the base
            // binding runs.
            base.Bind();
			// Each Signal receives this view model as its owner, and the type argument fixes which
			// command class it carries.
			StartLevel = new Signal<StartLevelCommand>(this);
			StartLevelFromJson = new Signal<StartLevelFromJsonCommand>(this);
			TestLoginWithDeviceId = new Signal<TestLoginWithDeviceIdCommand>(this);
			TestRegisterPlayFabUser = new Signal<TestRegisterPlayFabUserCommand>(this);
			TestLoginWithPlayFab = new Signal<TestLoginWithPlayFabCommand>(this);
			TestLogin = new Signal<TestLoginCommand>(this);
			TestGetAllUserInfo = new Signal<TestGetAllUserInfoCommand>(this);
			TestGetAllUserInfoCache = new Signal<TestGetAllUserInfoCacheCommand>(this);
			DebugBtnClicked = new Signal<DebugBtnClickedCommand>(this);
			TestGoClicked = new Signal<TestGoClickedCommand>(this);
			TestCurrencyChange1 = new Signal<TestCurrencyChange1Command>(this);
			TestUserDataChange1 = new Signal<TestUserDataChange1Command>(this);
			TestSaveClicked = new Signal<TestSaveClickedCommand>(this);
			TestFinishStageClicked = new Signal<TestFinishStageClickedCommand>(this);
			TestLeaderboard = new Signal<TestLeaderboardCommand>(this);
			TestAddFriend = new Signal<TestAddFriendCommand>(this);
			TestRemoveFriend = new Signal<TestRemoveFriendCommand>(this);
			TestLinkFacebook = new Signal<TestLinkFacebookCommand>(this);
			TestUnlinkFacebook = new Signal<TestUnlinkFacebookCommand>(this);
			TestGetFriendList = new Signal<TestGetFriendListCommand>(this);
			TestGetUserData = new Signal<TestGetUserDataCommand>(this);
			GetCurrentTime = new Signal<GetCurrentTimeCommand>(this);
			// Each P gets this view model and a name string identical to its wrapper property's
			// name, for example "LevelId" for LevelId.
			_LevelIdProperty = new P<int>(this, "LevelId");
			_PlayFabDebugTextProperty = new P<string>(this, "PlayFabDebugText");
			_PlayFabIdProperty = new P<string>(this, "PlayFabId");
			_FacebookInfoProperty = new P<string>(this, "FacebookInfo");
        }

		/// <summary>
		/// Builds a new StartLevelCommand with no members set and passes it to the StartLevel
		/// signal's OnNext. Every Execute method below repeats this shape with its own command type
		/// and signal, so none of them carries an argument, and all of them need Bind to have run.
		/// </summary>
		public virtual void ExecuteStartLevel()
		{
			StartLevel.OnNext(new StartLevelCommand
			{
			});
		}
		
		public virtual void ExecuteStartLevelFromJson()
		{
			StartLevelFromJson.OnNext(new StartLevelFromJsonCommand
			{
			});
		}
		
		public virtual void ExecuteTestLoginWithDeviceId()
		{
			TestLoginWithDeviceId.OnNext(new TestLoginWithDeviceIdCommand
			{
			});
		}
		
		public virtual void ExecuteTestRegisterPlayFabUser()
		{
			TestRegisterPlayFabUser.OnNext(new TestRegisterPlayFabUserCommand
			{
			});
		}
		
		public virtual void ExecuteTestLoginWithPlayFab()
		{
			TestLoginWithPlayFab.OnNext(new TestLoginWithPlayFabCommand
			{
			});
		}
		
		public virtual void ExecuteTestLogin()
		{
			TestLogin.OnNext(new TestLoginCommand
			{
			});
		}
		
		public virtual void ExecuteTestGetAllUserInfo()
		{
			TestGetAllUserInfo.OnNext(new TestGetAllUserInfoCommand
			{
			});
		}
		
		public virtual void ExecuteTestGetAllUserInfoCache()
		{
			TestGetAllUserInfoCache.OnNext(new TestGetAllUserInfoCacheCommand
			{
			});
		}
		
		public virtual void ExecuteDebugBtnClicked()
		{
			DebugBtnClicked.OnNext(new DebugBtnClickedCommand
			{
			});
		}
		
		/// <summary>
		/// Like its neighbours, this sends an empty command, so whatever handles TestGoClicked gets
		/// no data from the command object itself.
		/// </summary>
		public virtual void ExecuteTestGoClicked()
		{
			TestGoClicked.OnNext(new TestGoClickedCommand
			{
			});
		}
		
		public virtual void ExecuteTestCurrencyChange1()
		{
			TestCurrencyChange1.OnNext(new TestCurrencyChange1Command
			{
			});
		}
		
		public virtual void ExecuteTestUserDataChange1()
		{
			TestUserDataChange1.OnNext(new TestUserDataChange1Command
			{
			});
		}
		
		public virtual void ExecuteTestSaveClicked()
		{
			TestSaveClicked.OnNext(new TestSaveClickedCommand
			{
			});
		}
		
		public virtual void ExecuteTestFinishStageClicked()
		{
			TestFinishStageClicked.OnNext(new TestFinishStageClickedCommand
			{
			});
		}
		
		public virtual void ExecuteTestLeaderboard()
		{
			TestLeaderboard.OnNext(new TestLeaderboardCommand
			{
			});
		}
		
		public virtual void ExecuteTestAddFriend()
		{
			TestAddFriend.OnNext(new TestAddFriendCommand
			{
			});
		}
		
		public virtual void ExecuteTestRemoveFriend()
		{
			TestRemoveFriend.OnNext(new TestRemoveFriendCommand
			{
			});
		}
		
		public virtual void ExecuteTestLinkFacebook()
		{
			TestLinkFacebook.OnNext(new TestLinkFacebookCommand
			{
			});
		}
		
		public virtual void ExecuteTestUnlinkFacebook()
		{
			TestUnlinkFacebook.OnNext(new TestUnlinkFacebookCommand
			{
			});
		}
		
		public virtual void ExecuteTestGetFriendList()
		{
			TestGetFriendList.OnNext(new TestGetFriendListCommand
			{
			});
		}
		
		public virtual void ExecuteTestGetUserData()
		{
			TestGetUserData.OnNext(new TestGetUserDataCommand
			{
			});
		}
		
		/// <summary>
		/// Last of the twenty-two Execute methods; it follows the same empty-command pattern as the
		/// rest.
		/// </summary>
		public virtual void ExecuteGetCurrentTime()
		{
			GetCurrentTime.OnNext(new GetCurrentTimeCommand
			{
			});
		}
		
        /// <summary>
        /// Restores state from a serializer stream: first the base state, then the single int
        /// stored under "LevelId".
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            // Base state is read before the local value, which matches the order Write uses.
            base.Read(stream);
			// Assigning through the LevelId wrapper writes into LevelIdProperty.Value, so Bind
			// must already have created the P instance; the three string properties keep whatever
			// values they held before the read.
			LevelId = stream.DeserializeInt("LevelId");
        }
        
        /// <summary>
        /// Mirror of Read: with LevelId = 3, this writes the base state followed by the int 3 under
        /// the key "LevelId", which Read later feeds back into LevelId.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
			// The key string has to match the one in Read exactly, or the stored value would not
			// be found on deserialization.
			stream.SerializeInt("LevelId", LevelId);
        }
		
        /// <summary>
        /// Lists every command for the framework as name-plus-signal pairs, with the base entries
        /// first and then the twenty-two local ones in the order Bind creates them. It reads
        /// through the virtual getters, so it also needs Bind to have run.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
			// ParameterType typeof(void) matches the empty command objects the Execute methods
			// send, and the name string equals the signal property's name.
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("StartLevel", StartLevel) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("StartLevelFromJson", StartLevelFromJson) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestLoginWithDeviceId", TestLoginWithDeviceId) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestRegisterPlayFabUser", TestRegisterPlayFabUser) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestLoginWithPlayFab", TestLoginWithPlayFab) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestLogin", TestLogin) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestGetAllUserInfo", TestGetAllUserInfo) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestGetAllUserInfoCache", TestGetAllUserInfoCache) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("DebugBtnClicked", DebugBtnClicked) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestGoClicked", TestGoClicked) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestCurrencyChange1", TestCurrencyChange1) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestUserDataChange1", TestUserDataChange1) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestSaveClicked", TestSaveClicked) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestFinishStageClicked", TestFinishStageClicked) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestLeaderboard", TestLeaderboard) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestAddFriend", TestAddFriend) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestRemoveFriend", TestRemoveFriend) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestLinkFacebook", TestLinkFacebook) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestUnlinkFacebook", TestUnlinkFacebook) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestGetFriendList", TestGetFriendList) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("TestGetUserData", TestGetUserData) { ParameterType = typeof(void) });
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("GetCurrentTime", GetCurrentTime) { ParameterType = typeof(void) });
        }
        /// <summary>
        /// Lists the four observables after the base's, using the backing fields directly, so a
        /// derived override of a property getter does not change what is listed here.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
			// All four entries pass the same four false flags, so no property in this class is
			// listed with settings that differ from the others.
			list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_LevelIdProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_PlayFabDebugTextProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_PlayFabIdProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_FacebookInfoProperty, false, false, false, false));
        }
    }
    
    /// <summary>
    /// <para>ViewModel: TestLevelRootViewModel</para>
    /// </summary>
    public class TestLevelRootViewModel : TestLevelRootViewModelBase
    {		
        /// <summary>
        /// Concrete view model type; it only forwards the aggregator, so all of its behaviour and
        /// state come from TestLevelRootViewModelBase.
        /// </summary>
        public TestLevelRootViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
