using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using RenleDor.AEX;

using Newtonsoft.Json.Linq;
using System.IO;

using PlayFab;
using PlayFab.ClientModels;

using UnityEngine;

namespace RenleDor.AEX
{
	public class PlayFabService : PlayFabServiceBase
	{
		public const string LogTag="PlayFab Service";
		[Inject] public FacebookService FSrv;
        [Inject] public SceneFlowService SFSrv;
        [Inject] public DataService DSrv;

        public bool FakePlayFab = false;

		public string TitleId; 
		
		public string TestUsername;
		public string TestPassword;
		public string TestAndroidDevice;
		public string TestAndroidDeviceId;


		public string TestFacebookToken;


		public bool IsLogin = false;

		public LoginPathway CurrentLoginPathway = LoginPathway.None;
		public bool IsNewlyCreated = false;

		public GetPlayerCombinedInfoResult CachedPlayerInfo;
		public GetFriendsListResult CachedFriendsInfo;
        public GetTitleDataResult CachedTitleData;

        public List<GetLeaderboardRequestResultPair> GetLeaderboardRequestResultPairList;
        public List<GetLeaderboardAroundCurrentUserRequestResultPair> GetLeaderboardAroundCurrentUserRequestResultPairList;
        public List<GetFriendLeaderboardRequestResultPair> GetFriendLeaderboardRequestResultPairList;

        public List<GetUserDataRequestResultPair> GetUserDataRequestResultPairList;


		public static PlayFabService Instance;
		
		public LoginPathway CurrentLoginPathWay = LoginPathway.None;
		public bool isRelogin = false;
		/// <summary>
		/// 初始化数据
		/// </summary>
		public override void Setup()
		{
			FakePlayFab = false;
			if(!FakePlayFab) {
				base.Setup();
			}

					
			Instance = this;

			TitleId = "PLAYFAB_TITLE_ID";
			Debug.Log("Set PlayFabSettings.TitleId = " + TitleId);
			PlayFabSettings.TitleId = TitleId;

			IsLogin = false;
			CurrentLoginPathway = LoginPathway.None;

            GetLeaderboardRequestResultPairList = new List<GetLeaderboardRequestResultPair>();
            GetLeaderboardAroundCurrentUserRequestResultPairList = new List<GetLeaderboardAroundCurrentUserRequestResultPair>();
            GetFriendLeaderboardRequestResultPairList = new List<GetFriendLeaderboardRequestResultPair>();

            GetUserDataRequestResultPairList = new List<GetUserDataRequestResultPair>();
		}
		
		/// <summary>
		/// PF_Go的handler,决定了数据层准备完成之前的流程。
		/// </summary>
		/// <param name="data">Data.</param>
		public override void PF_GoHandler (PF_Go data)
		{
			base.PF_GoHandler (data);
			PF_Login cmd_login = new PF_Login();
			cmd_login.ResultCallback = (result) => {
				
				/// 当用户登录服务器成功之后,返回SignIn命令
				PlayerSignInCommand sign_in_command = new PlayerSignInCommand();
				sign_in_command.playerID = "UID:"+result.PlayFabId;
				Publish(sign_in_command);

				Debug.Log("Login playfab successful! PlayFabId: "+result.PlayFabId);

                // 设定账户修改的 client version
                UpdateUserDataRequest req = new UpdateUserDataRequest();
                req.Data = new Dictionary<string, string> {
                    { "build", BuildNumberReader.BuildNumber },
                    { "version", Application.version }
                };

                PlayFabClientAPI.UpdateUserData(req, (res) =>
                {
                    // 本地设备存储一份拷贝
                    PlayerPrefs.SetString("app_build", BuildNumberReader.BuildNumber);
                    PlayerPrefs.SetString("app_version", Application.version);

                    Debug.LogFormat("设定 帐号版本号存储 成功!");
                }, (err) => {
                    Debug.LogFormat("设定 帐号版本号存储 失败!", err.ErrorMessage);
                });


				// 完成进度条
				RemoveLoadingOperationsCount remove_loading_action = new RemoveLoadingOperationsCount();
				remove_loading_action.OperationsCount = 2;
				Publish(remove_loading_action);

				if(IsNewlyCreated) {
					Noti_PostNotification post_noti_action = new Noti_PostNotification();
					post_noti_action.Content = I2.Loc.ScriptLocalization.Get("Noti/LOC_Noti_Register_Success")+result.PlayFabId;
					post_noti_action.LastTime = 60f;					
					Publish(post_noti_action);
				} else {
					// 显示登录信息
					Noti_PostNotification post_noti_action = new Noti_PostNotification();
					post_noti_action.Content = I2.Loc.ScriptLocalization.Get("Noti/LOC_Noti_Login_Success")+result.PlayFabId;
					post_noti_action.LastTime = 60f;					
					Publish(post_noti_action);
				}

				// 完成进度条
				remove_loading_action = new RemoveLoadingOperationsCount();
				remove_loading_action.OperationsCount = 2;
				Publish(remove_loading_action);				

				// 开始获取 UserInfo
				PF_GetAllData getAllData=new PF_GetAllData();
				// 如果获取成功
				getAllData.SuccessCallback =(s) => {
					string message = "Get user combined data successful!";
					Debug.Log(message);

					// 完成进度条
					RemoveLoadingOperationsCount remove_loading_action2 = new RemoveLoadingOperationsCount();
					remove_loading_action2.OperationsCount = 2;
					Publish(remove_loading_action2);

					data.SuccessCallback.Invoke("#success");
				
				};
			
				// 如果获取失败
				getAllData.FailureCallback = (e) =>{
					string message = "Get user combined data failed!";
					Debug.Log(message + "\n" + e);
					data.FailureCallback.Invoke(message);
				};
				
				Publish(getAllData);	
			};  // 登录成功回调
			
			cmd_login.ErrorCallback = (PlayFabError error) => {
				string message = "Login Playfab failed: " + error.ErrorMessage;
				Debug.Log(message);

				Noti_PostNotification post_noti_action = new Noti_PostNotification();
				post_noti_action.Content = I2.Loc.ScriptLocalization.Get("Noti/LOC_Noti_Network_Err");
				post_noti_action.LastTime = 60f;					
                post_noti_action.StartDelayTime = 0.0f;
				Publish(post_noti_action);

                NotificationService.error_already = true;

				data.FailureCallback.Invoke(message);
			};// 登录失败回调
			
			Publish(cmd_login);			
		}

		public override void PF_ChangeCurrencyHandler(PF_ChangeCurrency data)
		{
			base.PF_ChangeCurrencyHandler(data);
			if(CachedPlayerInfo == null ) return;
			var changeGroup = new CurrencyChangeGroup(this);
			changeGroup.itemCount = data.Change.Count;
			changeGroup.currentCount = 0;
			changeGroup.successCallback = data.SuccessCallback;
			changeGroup.failureCallback = data.FailureCallback;

			foreach(var changeItem in data.Change)
			{
				if(changeItem.Value > 0) {
					AddUserVirtualCurrencyRequest request= new AddUserVirtualCurrencyRequest();
					request.VirtualCurrency = changeItem.Key;
					request.Amount = changeItem.Value;

					PlayFabClientAPI.AddUserVirtualCurrency(request, (muvcr)=> {
						// 刷新本地数据
						CachedPlayerInfo.InfoResultPayload.UserVirtualCurrency[changeItem.Key] = muvcr.Balance;
						changeGroup.SuccessCallback(muvcr);
						
					}, changeGroup.ErrorCallback);
				} else if(changeItem.Value < 0) {
					SubtractUserVirtualCurrencyRequest request = new SubtractUserVirtualCurrencyRequest();
					request.VirtualCurrency = changeItem.Key;
					request.Amount = -changeItem.Value;

					PlayFabClientAPI.SubtractUserVirtualCurrency(request, (muvcr)=>{
						// 刷新本地数据
						CachedPlayerInfo.InfoResultPayload.UserVirtualCurrency[changeItem.Key] = muvcr.Balance;
						changeGroup.SuccessCallback(muvcr);
					}, changeGroup.ErrorCallback);
				} else {
					changeGroup.itemCount--;
				}
			}
			if(changeGroup.itemCount == 0) {
				changeGroup.successCallback.Invoke(changeGroup.resultBalance);
			}
		}


		public class CurrencyChangeGroup{
			public int itemCount;
			public int currentCount;
			public int errorCount;
			public Dictionary<string, int> resultBalance = new Dictionary<string, int>();


			public System.Action<Dictionary<string, int> > successCallback;
			public System.Action<String> failureCallback;		

			public PlayFabService outerService;

			public CurrencyChangeGroup( PlayFabService playFabService ) {
				outerService = playFabService;
			}

			public void SuccessCallback(ModifyUserVirtualCurrencyResult result) {
                resultBalance[result.VirtualCurrency] = result.Balance;
				checkTheEndCallback(true);
			}			

			public void ErrorCallback(PlayFabError error) {
				checkTheEndCallback(false);
			}

			void checkTheEndCallback (bool isSuccess) {
				if(!isSuccess) {
					errorCount++;
				}		
				
				currentCount++;	
				
				if(currentCount == itemCount) {
					if(errorCount == 0) {
						successCallback.Invoke ( resultBalance );
					} else {
						failureCallback.Invoke ("error count: "+errorCount);
					}
				}
			}

			
		}

		public class UserDataChangeGroup{
			public int itemCount;
			public int currentCount;
			public int errorCount;

			public System.Action<String > successCallback;
			public System.Action<String> failureCallback;		

			public PlayFabService outerService;

			public UserDataChangeGroup( PlayFabService playFabService ) {
				outerService = playFabService;
			}

			public void SuccessCallback(UpdateUserDataResult result) {
                
				checkTheEndCallback(true);
			}			

			public void ErrorCallback(PlayFabError error) {
				Debug.Log ("UserDataChangeGroup error: " + error.ErrorMessage);
				checkTheEndCallback(false);
			}

			void checkTheEndCallback (bool isSuccess) {
				if(!isSuccess) {
					errorCount++;
				}		
				
				currentCount++;	
				
				if(currentCount == itemCount) {
					if(errorCount == 0) {
						successCallback.Invoke ( "#update success" );
					} else {
						failureCallback.Invoke ("error count: "+errorCount);
					}
				}
			}
		}

		public void UpdateCachedPlayerInfoByChangeDic( Dictionary<string, string> changeDic, bool IsSet ) {
			foreach (KeyValuePair<string, string> currentItem in changeDic) {
				UserDataRecord record;
				if(CachedPlayerInfo.InfoResultPayload.UserData.TryGetValue( currentItem.Key, out record)) {
					// 存在则修改
					if(IsSet) {
						if(currentItem.Value==null) {
							record.Value = null;		
						} else {
							record.Value = currentItem.Value.ToString();
						}
					} else {
						// 双判断變數現有值與改變值  兩者皆為有效數字 才執行相加邏輯
						int current_origin_int, change_value_int;
						if (int.TryParse (record.Value, out current_origin_int) 
							&& int.TryParse(currentItem.Value, out change_value_int)) 
						{
							record.Value = (int.Parse (record.Value) + int.Parse (currentItem.Value)).ToString ();	
						} 
					}
				} else {
					// 不存在则添加
					record = new UserDataRecord();
					record.Value = currentItem.Value;
					record.Permission = UserDataPermission.Public;
					CachedPlayerInfo.InfoResultPayload.UserData.Add(currentItem.Key, record);
				}
			}
		}

		public override void PF_UpdateUserDataHandler(PF_UpdateUserData data)
		{
			base.PF_UpdateUserDataHandler(data);
						
			// 分析数据来源
			if(CachedPlayerInfo == null) {
                data.FailureCallback("#nullcache");
				return;
			}

			// 将data.Change 根据 SetUserData 的formet，分割
			Dictionary<string, string> changeDic = data.Change;
			Dictionary<string, string> privateData = new Dictionary<string, string>();
			Dictionary<string, string> publicData = new Dictionary<string, string>();

			foreach (var currentItem in changeDic) {
				if(string.IsNullOrEmpty(currentItem.Value)) {
                    publicData.Add(currentItem.Key, null);
                }
                else {
				    publicData.Add(currentItem.Key, currentItem.Value);
                }
			}

			int count = 0;
			if(privateData.Count>0) {
				count++;
			}
			if(publicData.Count>0) {
				count++;
			}
			if(count == 0) {
				// nothing to change: done at once, as D_Save is
				data.SuccessCallback("#update success");
				return;
			}

			var changeGroup = new UserDataChangeGroup(this);
			changeGroup.itemCount = count;
			changeGroup.currentCount = 0;
			changeGroup.successCallback = data.SuccessCallback;
			changeGroup.failureCallback = data.FailureCallback;


			if( privateData.Count>0 ) {
				UpdateUserDataRequest request = new UpdateUserDataRequest();
				request.Data = privateData;
				request.Permission = UserDataPermission.Private;
				

				PlayFabClientAPI.UpdateUserData(request, (uudr) => {
					UpdateCachedPlayerInfoByChangeDic( privateData, true );
					changeGroup.SuccessCallback(uudr);
				}, changeGroup.ErrorCallback);	
			} 

			
			if( publicData.Count>0 ) {
				UpdateUserDataRequest request = new UpdateUserDataRequest();
				request.Data = publicData;
				request.Permission = UserDataPermission.Public;
				

				PlayFabClientAPI.UpdateUserData(request, (uudr) => {
					UpdateCachedPlayerInfoByChangeDic( publicData, true );
					changeGroup.SuccessCallback(uudr);					
				}, changeGroup.ErrorCallback);	
			} 
		}

		/// <summary>
		/// 登录接口
		/// </summary>
		/// <param name="data">指令内容</param>
		public override void PF_LoginHandler(PF_Login data)
		{

			base.PF_LoginHandler(data);
			
			string custom_id= PlayerPrefs.GetString("custom_id", string.Empty);
			int flp_priority = PlayerPrefs.GetInt(PlayerPrefId.FACEBOOK_LOGIN_PATH_PRIORITY, 0);
			if(string.IsNullOrEmpty(custom_id)) {
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
					Debug.Log("PF_Login - ios&android ");
					#if !UNITY_EDITOR
					if ( flp_priority == 1 ) {
						CurrentLoginPathway = LoginPathway.Facebook;
						PF_LoginWithFacebook loginFacebookCommand = new PF_LoginWithFacebook();
						loginFacebookCommand.ResultCallback = (loginRes) => {
							LoginResultHandler(loginRes, data);
						};
						loginFacebookCommand.ErrorCallback = data.ErrorCallback;
						Publish(loginFacebookCommand);						
					} else {
						// 如果是 iOS 就使用deviceId
						CurrentLoginPathWay = LoginPathway.DeviceId;
						PF_LoginWithDeviceId loginDeviceIdCommand = new PF_LoginWithDeviceId();
						loginDeviceIdCommand.ResultCallback = (loginRes) => {
							LoginResultHandler(loginRes, data);
						};
						loginDeviceIdCommand.ErrorCallback = data.ErrorCallback;
						Publish(loginDeviceIdCommand);
					}
					#endif
				}
			} else {
				LoginWithCustomIDRequest request = new LoginWithCustomIDRequest();
				request.TitleId = TitleId;
				request.CustomId = custom_id;
				
				PlayFabClientAPI.LoginWithCustomID(request, (res)=>{
					LoginResultHandler(res, data);

				}, (err)=>{
					if(err.Error == PlayFabErrorCode.AccountNotFound) {
						PlayerPrefs.SetString("custom_id", string.Empty);
					}
					data.ErrorCallback(err);
					
				});
			}
		}
		
		public void LoginResultHandler2 (LoginResult loginResult, PF_Login data)
		{
			GetPlayerCombinedInfoRequestParams requestParams = new GetPlayerCombinedInfoRequestParams {
						GetUserAccountInfo=true,
						// 供其他方法 call
					};
			PF_GetUserCombinedInfo_CommonData getCombinedDataCommand = new PF_GetUserCombinedInfo_CommonData();
			
			getCombinedDataCommand.ResultCallback = (res) => {

				bool tryFacebook = false;

				if(res.InfoResultPayload.AccountInfo.FacebookInfo!=null && !string.IsNullOrEmpty(res.InfoResultPayload.AccountInfo.FacebookInfo.FacebookId)
		           && CurrentLoginPathway != LoginPathway.Facebook) {
					bool isFacebookLogout=true;
					tryFacebook = true;

					if(isFacebookLogout) {
						F_Login facebookLoginCmd = new F_Login();

						facebookLoginCmd.LoginCallback = (_s) => {
							Debug.Log("F_Login Callback.");
							LoginWithFacebookRequest fb_request= new LoginWithFacebookRequest();
							fb_request.TitleId = TitleId;
							fb_request.AccessToken = FSrv.TokenString;
							// 不自动create账户
							fb_request.CreateAccount = false;


							// 尝试登录 Facebook 账户，并连接到 PlayFab
							PlayFabClientAPI.LoginWithFacebook(fb_request, (fbres) => {
								Noti_PostNotification pn = new Noti_PostNotification();
								pn.Content = "Facebook login success";
								Publish(pn);

								data.ResultCallback(loginResult);
							}, (fberr) => {
								Noti_PostNotification pn = new Noti_PostNotification();
								pn.Content = "Facebook login failed";
								Publish(pn);

								data.ResultCallback(loginResult);
							});						
						};

						facebookLoginCmd.ErrorCallback = (_e)=>{
							Debug.Log("F_Login Error Callback.");
							Noti_PostNotification pn = new Noti_PostNotification();
							pn.Content = "Facebook is not available";
							Publish(pn);

							data.ResultCallback(loginResult);
						};

						Publish(facebookLoginCmd);
					} else {
						data.ResultCallback(loginResult);
					}					
				} 
				
				if( res.InfoResultPayload.AccountInfo.CustomIdInfo==null || string.IsNullOrEmpty(res.InfoResultPayload.AccountInfo.CustomIdInfo.CustomId)) {
					LinkCustomIDRequest linkCustomIDRequest = new LinkCustomIDRequest();
					linkCustomIDRequest.CustomId = loginResult.PlayFabId;
					PlayFabClientAPI.LinkCustomID(linkCustomIDRequest, (res2) => {
						PlayerPrefs.SetString("custom_id", loginResult.PlayFabId);

						if(!tryFacebook) {
							data.ResultCallback(loginResult);	
						}
					}, 
					(err) => {
						Debug.Log( "LinkCustomID: error " + err );

						if(!tryFacebook) {
							data.ResultCallback(loginResult);
						}
					});
				} else {
					PlayerPrefs.SetString("custom_id", loginResult.PlayFabId);

					if(!tryFacebook) {
						data.ResultCallback(loginResult);	
					}
				}
			};			
			getCombinedDataCommand.ErrorCallback = (error) => {
				data.ErrorCallback(error);
			};

			Publish(getCombinedDataCommand);
		}

		public void LoginResultHandler(LoginResult loginResult, PF_Login data)
		{
			if(loginResult.NewlyCreated) {
				LinkCustomIDRequest linkCustomIDRequest = new LinkCustomIDRequest();
				linkCustomIDRequest.CustomId = loginResult.PlayFabId;
				
				PlayFabClientAPI.LinkCustomID(linkCustomIDRequest, (res) => {
					PlayerPrefs.SetString("custom_id", loginResult.PlayFabId);
					LoginResultHandler2(loginResult, data);
				}, 
				(err) => {
					data.ErrorCallback(err);
				});
			} else {
				LoginResultHandler2(loginResult, data);
			}
		}
				
		/// <summary>
		/// 登录接口
		/// </summary>
		/// <param name="data">指令内容</param>
		public override void PF_LoginWithFacebookHandler(PF_LoginWithFacebook data)
		{
			base.PF_LoginWithFacebookHandler(data);

			sylalia.C.print("facebook login - ios&android", "default");

			F_Login facebookLoginCmd = new F_Login();

			facebookLoginCmd.LoginCallback = (s) => {
				LoginWithFacebookRequest request= new LoginWithFacebookRequest();
				request.TitleId = TitleId;
				request.AccessToken = FSrv.TokenString;
				// 不自动create账户
				request.CreateAccount = false;


				PlayFabClientAPI.LoginWithFacebook(request, (result) => {
						IsLogin = true;
						CurrentLoginPathway = LoginPathway.Facebook;
						IsNewlyCreated = result.NewlyCreated;
						sylalia.C.print("set IsNewlyCreated = " + IsNewlyCreated, LogTag);
						data.ResultCallback(result);
				}, 
				(error) => {
					IsLogin = false;
					CurrentLoginPathway = LoginPathway.None;
					PlayerPrefs.SetInt(PlayerPrefId.FACEBOOK_LOGIN_PATH_PRIORITY, 0);
					data.ErrorCallback(error);
			});
			};

			facebookLoginCmd.ErrorCallback = (e)=>{
				data.ErrorCallback(new PlayFabError());
			};

			Publish(facebookLoginCmd);			
		}
		
		/// <summary>
		/// 登录接口
		/// </summary>
		/// <param name="data">指令内容</param>
		public override void PF_LoginWithDeviceIdHandler(PF_LoginWithDeviceId data)
		{
			base.PF_LoginWithDeviceIdHandler(data);

			PlayFabLoginCalls.LoginWithDeviceId(true, 
				(result) => {
					IsLogin = true;
					CurrentLoginPathway = LoginPathway.DeviceId;
					IsNewlyCreated = result.NewlyCreated;
					data.ResultCallback(result);
				}, 
				(error) => {
					IsLogin = false;
					CurrentLoginPathway = LoginPathway.None;
					data.ErrorCallback(error);
				});

			
		}
		
		/// <summary>
		/// 登录接口
		/// </summary>
		/// <param name="data">指令内容</param>
		public override void PF_LoginWithPlayFabHandler(PF_LoginWithPlayFab data)
		{
			base.PF_LoginWithPlayFabHandler(data);

			// 优先取命令中的；其次取配置文件中的
			if(sylalia.LogSystem.GetInstance().MyPrivateConfig.PlayFabUserName!=null && sylalia.LogSystem.GetInstance().MyPrivateConfig.PlayFabPassword!=null) {
				TestUsername = sylalia.LogSystem.GetInstance().MyPrivateConfig.PlayFabUserName;
				TestPassword = sylalia.LogSystem.GetInstance().MyPrivateConfig.PlayFabPassword;
			}

			LoginWithPlayFabRequest request= new LoginWithPlayFabRequest();
			request.TitleId = TitleId;
			request.Username = data.Username ?? TestUsername;
			request.Password = data.Password ?? TestPassword;


			Debug.Log("PF_LoginWithPlayFabHandler: "+request.Username);

			PlayFabClientAPI.LoginWithPlayFab(request, (result) => {
					IsLogin = true;
					CurrentLoginPathway = LoginPathway.PlayFab_Username;
					IsNewlyCreated = result.NewlyCreated;
					Debug.Log("set IsNewlyCreated = " + IsNewlyCreated);
					data.ResultCallback(result);
			}, 
			(error) => {
				IsLogin = false;
				CurrentLoginPathway = LoginPathway.None;
				data.ErrorCallback(error);
		},null);
		}
		
		/// <summary>
		/// 注册接口
		/// </summary>
		/// <param name="data">指令内容</param>
		public override void PF_RegisterPlayFabUserHandler(PF_RegisterPlayFabUser data)
		{
			base.PF_RegisterPlayFabUserHandler(data);

			RegisterPlayFabUserRequest request = new RegisterPlayFabUserRequest();
			request.TitleId = TitleId;
			request.Username = data.Username ?? TestUsername;
			request.Password = data.Password ?? TestPassword;
			request.RequireBothUsernameAndEmail = false;
			request.DisplayName = data.Username ?? TestUsername;

			Debug.Log("PF_RegisterPlayFabUserHandler: "+request.Username);

			PlayFabClientAPI.RegisterPlayFabUser(request, (result) => {
				data.ResultCallback(result);
			}, 
			(error) => {
				data.ErrorCallback(error);
			});
		}
		
		/// <summary>
		/// 首次进入游戏初始化数据
		/// </summary>
		/// <param name="data">Data.</param>
		public override void PF_InitUserDataFirstTimeHandler(PF_InitUserDataFirstTime data)
		{
			base.PF_InitUserDataFirstTimeHandler(data);
			Debug.Log("PF_InitUserDataFirstTimeHandler begin.");
			ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest();

			request.FunctionName = "PrepareForNewUser";


			PlayFabClientAPI.ExecuteCloudScript(request, (runCloudScriptResult) => {
				data.ResultCallback(runCloudScriptResult);
			}, 
			(error) => {
				data.ErrorCallback(error);
			});			

		}
		

		/// <summary>
		/// 拉取数据接口
		/// </summary>
		/// <param name="data">指令内容</param>
		public override void PF_GetUserCombinedInfo_CommonDataHandler(PF_GetUserCombinedInfo_CommonData data)
		{
			base.PF_GetUserCombinedInfo_CommonDataHandler(data);

			GetPlayerCombinedInfoRequest request = new GetPlayerCombinedInfoRequest();
			GetPlayerCombinedInfoRequestParams requestParams=new GetPlayerCombinedInfoRequestParams {
				// AccountInfo
				GetUserAccountInfo=true,
				
				// GetUserInventory 已经失效
				GetUserInventory=false,
				
				// Virtual currency
				GetUserVirtualCurrency=true,

				// 客户端加载的数据
				GetUserReadOnlyData = true,
				UserReadOnlyDataKeys = new List<string>{
					// 新玩家初始化所需数据
					"need_init",
				},

				// 删除character信息
				GetCharacterInventories= false,

				// 删除角色列表
				GetCharacterList = false,

				// 删除Title数据
				GetTitleData = false,
				TitleDataKeys= new List<string>{
				},

				// 删除玩家统计信息
				GetPlayerStatistics = false,
				PlayerStatisticNames = new List<string>{
				},	
				
				// 格子相关
				GetUserData = true,
				UserDataKeys = new List<string>{
					PlayFabItemId.CURRENT_STAGE_ID,
					// 三格子处理
					PlayFabItemId.GROCERIES_A_1,
					PlayFabItemId.GROCERIES_A_2,
					PlayFabItemId.GROCERIES_A_3,

					PlayFabItemId.GROCERIES_HAVEBOX_1,
					PlayFabItemId.GROCERIES_HAVEBOX_2,
					PlayFabItemId.GROCERIES_HAVEBOX_3,

					PlayFabItemId.GROCERIES_A_POWER,
					PlayFabItemId.GROCERIES_A_CREATE_START_TIME,
					PlayFabItemId.GROCERIES_A_SIZE,

					PlayFabItemId.GROCERIES_B_1,
					PlayFabItemId.GROCERIES_B_2,
					PlayFabItemId.GROCERIES_B_3,	

					PlayFabItemId.GROCERIES_B_POWER,
					PlayFabItemId.GROCERIES_B_CREATE_START_TIME,
					PlayFabItemId.GROCERIES_B_SIZE,

					PlayFabItemId.GROCERIES_C_1,
					PlayFabItemId.GROCERIES_C_2,
					PlayFabItemId.GROCERIES_C_3,					

					PlayFabItemId.GROCERIES_BOX,
					PlayFabItemId.GROCERIES_C_POWER,
					PlayFabItemId.GROCERIES_C_CREATE_START_TIME,
					PlayFabItemId.GROCERIES_C_SIZE,
					PlayFabItemId.GROCERIES_X,		
					
					PlayFabItemId.GROCERIES_BOX_IS_OPENING1,
					PlayFabItemId.GROCERIES_BOX_IS_OPENING2,
					PlayFabItemId.GROCERIES_BOX_IS_OPENING3,
	
					PlayFabItemId.GROCERIES_BOX_OPEN_START_TIME1,
					PlayFabItemId.GROCERIES_BOX_OPEN_START_TIME2,
					PlayFabItemId.GROCERIES_BOX_OPEN_START_TIME3,					

					PlayFabItemId.LINE_LEVEL,
					PlayFabItemId.STAGE_INFO_DATA_VERSION,
					PlayFabItemId.TOTAL_EXPERIENCE,
					PlayFabItemId.TOTAL_STAR,
                    PlayFabItemId.ACHIEVEMENT_DYNAMIC_INFO,

					PlayFabItemId.ONE_DRAW_LEVEL_COUNT,
					
					PlayFabItemId.SNAIL_SKIN,
					PlayFabItemId.OWN_SNAIL_SKIN_ID_ARRAY,
					PlayFabItemId.LEVEL_LOSE_TIME_ARRAY,

					PlayFabItemId.GC_LEVEL_ID_ARRAY,
					PlayFabItemId.OWN_SKILL_ID_ARRAY,

					PlayFabItemId.OWN_ALL_SNAIL_SKIN,

					PlayFabItemId.CAN_MODIFY_USER_NAME,
					PlayFabItemId.TII_DATA,
					PlayFabItemId.TASK_DATA,
					PlayFabItemId.BLACK_HOLE_DATA,
					PlayFabItemId.SNAIL_BUBBLE_DYNAMIC,
					PlayFabItemId.LOCATION_JSON,
					PlayFabItemId.VERSION_VALUE,
					PlayFabItemId.GB_START_USE_TIME,
					PlayFabItemId.GC_START_USE_TIME,
					PlayFabItemId.GC_PROP_USE_COUNT,
					PlayFabItemId.LAST_GET_FREE_TICKET_TIME,
					PlayFabItemId.LAST_OPEN_BOX_START_TIME,
					PlayFabItemId.HAVE_OPENED_BOX_COUNT,
					PlayFabItemId.IS_OPENING_BOX,
				    PlayFabItemId.CURRENCY_PHYSICAL_CREATE_START_TIME,
					PlayFabItemId.CURRENCY_PHYSICAL_EXTRA_GROUP_COUNT,
					PlayFabItemId.CURRENCY_PHYSICAL_EXTRA_GIFT,
					PlayFabItemId.EXPIRE_END_TIME,
					PlayFabItemId.EXPIRE_GIFT_ID,
					PlayFabItemId.OPEN_BLACKHOLE_TIP_COUNT,
					// 绑定设备ID
					"android_id",
					"ios_id",
					MiscUserDataManager.key
				}
			};

			request.InfoRequestParameters = requestParams;
			
			PlayFabClientAPI.GetPlayerCombinedInfo(request, (result) => {
				CachedPlayerInfo = result;


				var userDataKey = CachedPlayerInfo.PlayFabId;
				DataService.instance.ExtraUserInfoDic.Remove(userDataKey);
				var extraUserInfo = new ExtraUserInfo();
				extraUserInfo.PlayFabId = userDataKey;
				extraUserInfo.DisplayName = CachedPlayerInfo.InfoResultPayload.AccountInfo.TitleInfo.DisplayName;
				extraUserInfo.FacebookId = (CachedPlayerInfo.InfoResultPayload.AccountInfo.FacebookInfo!=null)?CachedPlayerInfo.InfoResultPayload.AccountInfo.FacebookInfo.FacebookId:null;
				extraUserInfo.FacebookName = (CachedPlayerInfo.InfoResultPayload.AccountInfo.FacebookInfo!=null)?CachedPlayerInfo.InfoResultPayload.AccountInfo.FacebookInfo.FullName:null;

				DataService.instance.ExtraUserInfoDic.Add(userDataKey, extraUserInfo);
				
				data.ResultCallback(result);
			}, 
			(error) => {
				data.ErrorCallback(error);
			});
		}
		


	/// <summary>
	/// 根据整数获取关卡Id的方便方法
	/// </summary>
	/// <returns>The stage identifier.</returns>
	/// <param name="stage_id_int">Stage identifier int.</param>
	public static string GetStageId (int stage_id_int)
	{
		return string.Format("level_{0:000}",stage_id_int);
	}


        /// <summary>
        /// GeneralInfo 的数据
        /// </summary>
        /// <param name="data">指令内容</param>
        public override void PF_GetTitleDataHandler(PF_GetTitleData data)
		{
			base.PF_GetTitleDataHandler(data);
            GetTitleDataRequest request = new GetTitleDataRequest
            {
                Keys = new List<string>{
                    PlayFabItemId.GENERAL_MISC_TABLE, 
                    PlayFabItemId.GENERAL_PROP_STORE_INFO,
                    PlayFabItemId.GENERAL_PROP_ACHIEVEMENT_STATIC_INFO,
                    PlayFabItemId.GENERAL_PROP_GRADE_STATIC_INFO,
                    PlayFabItemId.GENERAL_SHARE_CONFIG,
                    PlayFabItemId.GENERAL_SERVER_DATA_REVISION,
                    PlayFabItemId.GENERAL_ADS_PRIORITY_DIC,
                    PlayFabItemId.GENERAL_ADS_PRIORITY_OVERRIDE,
                    PlayFabItemId.GENERAL_GSTABLE,
                    PlayFabItemId.GENERAL_SPLUSTABLE, 
                    PlayFabItemId.GENERAL_WORLDTABLE, 
                    PlayFabItemId.GENERAL_BUY_STEP_TABLE, 
                    PlayFabItemId.GENERAL_EXPERIENCE_TABLE, 
                    PlayFabItemId.GENERAL_FRAGMENT_POWER_TABLE, 
                    PlayFabItemId.GENERAL_LOOT_DROP_TABLE, 
                    PlayFabItemId.GENERAL_FRAGMENT_COMBINE_TABLE, 
                    PlayFabItemId.GENERAL_COMBO_TABLE, 
                    PlayFabItemId.GENERAL_GOLD_MULTIPLIER_TABLE,
                    PlayFabItemId.GENERAL_COLLECT_SCOPE_TABLE,
                    PlayFabItemId.GENERAL_GOLD_PRICE_TABLE,
                    PlayFabItemId.GENERAL_GIFT_PRICE_TABLE,
                    PlayFabItemId.GENERAL_GIFT_TABLE,
                    PlayFabItemId.GENERAL_DIAMOND_PRICE_TABLE,
					PlayFabItemId.GENERAL_SHELL_PRICE_TABLE,
                    PlayFabItemId.GENERAL_FRIEND_PHYSICAL_TABLE,
                    PlayFabItemId.GENERAL_SKILL_TABLE,
					PlayFabItemId.GENERAL_ADS_TICKET_PUSH_TABLE,
					PlayFabItemId.GENERAL_TC_COMMON,
					PlayFabItemId.GENERAL_TC_COUNTPROB,
					PlayFabItemId.GENERAL_TC_PROP,
					PlayFabItemId.GENERAL_TC_SPECIALDIC,
					PlayFabItemId.GENERAL_STAGETABLE,
					PlayFabItemId.GENERAL_STAGESTABLE,
					PlayFabItemId.GENERAL_BHREWARDTABLE,
					PlayFabItemId.GENERAL_GAME_PROPS_DIC,
					PlayFabItemId.GENERAL_GAME_PROPS_TICKET_DIC,
					PlayFabItemId.GENERAL_EXCHANGE_TIME_DIAMOND_DIC,
					PlayFabItemId.GENERAL_TASK_COMMON_DIC,
					PlayFabItemId.GENERAL_CN_GOODS_TABLE,
					PlayFabItemId.GENERAL_TASK_ELEMENT_LIST,
					PlayFabItemId.GENERAL_IAP_GOODS_TABLE,
                }
            };

			PlayFabClientAPI.GetTitleData(request, (getTitleDataResult) => {
				CachedTitleData = getTitleDataResult;
				data.ResultCallback(getTitleDataResult);
			}, 
			(playFabError) => {
				data.ErrorCallback(playFabError);
			});
		}

		
		/// <summary>
		/// 拉取账户信息
		/// </summary>
		/// <param name="data">Data.</param>
		public override void PF_GetAccountInfoHandler(PF_GetAccountInfo data)
		{
			base.PF_GetAccountInfoHandler(data);
			
			GetAccountInfoRequest request = new GetAccountInfoRequest();

			PlayFabClientAPI.GetAccountInfo(request, (result) => {
				if(CachedPlayerInfo == null) {
					CachedPlayerInfo = new GetPlayerCombinedInfoResult();
					CachedPlayerInfo.InfoResultPayload = new GetPlayerCombinedInfoResultPayload();
				}

				CachedPlayerInfo.InfoResultPayload.AccountInfo = result.AccountInfo;

				data.ResultCallback(result);
			}, 
			(error) => {
				data.ErrorCallback(error);
			});
		}

		public class GetAllDataGroup{
			public int itemCount;
			public int currentCount;
			public int errorCount;
			
			public System.Action<string > successCallback;
			public System.Action<string> failureCallback;		
			
			public PlayFabService outerService;
			public string result;

			public GetAllDataGroup( PlayFabService service ) {
				outerService = service;
			}
			
			public void SuccessCallback(string result) {
				this.result = result; 
				checkTheEndCallback(true);
			}			
			
			public void ErrorCallback(string error) {
				result = error;
				checkTheEndCallback(false);
			}
			
			void checkTheEndCallback (bool isSuccess) {
				if(!isSuccess) {
					errorCount++;
				}		
				
				currentCount++;	
				
				if(currentCount == itemCount) {
					if(errorCount == 0) {
						successCallback.Invoke ( result );
					} else {
						failureCallback.Invoke (result);
					}
				}
			}
		}

		public override void PF_GetAllDataHandler(PF_GetAllData data)
		{
			base.PF_GetAllDataHandler(data);
			var getDataGroup = new GetAllDataGroup(this);
			getDataGroup.itemCount = 2;
			getDataGroup.currentCount = 0;
			getDataGroup.successCallback = (data.SuccessCallback!=null)? data.SuccessCallback : (s) => {};
			getDataGroup.failureCallback = (data.FailureCallback!=null)? data.FailureCallback : (s) => {};
				
			PF_GetTitleData getTitleData = new PF_GetTitleData();
			getTitleData.ResultCallback = (result) => {
				RemoveLoadingOperationsCount action = new RemoveLoadingOperationsCount();
				action.OperationsCount = 3;
				Publish(action);
				getDataGroup.SuccessCallback ("#success: get title data");
			};
			getTitleData.ErrorCallback = (error) => {
				getDataGroup.ErrorCallback(error.ErrorMessage);
			};
			
			Publish(getTitleData);			
			
			PF_GetFriendsList getFriendsList = new PF_GetFriendsList();
			getFriendsList.ResultCallback = (result) => {
				RemoveLoadingOperationsCount action = new RemoveLoadingOperationsCount();
				action.OperationsCount = 3;
				Publish(action);
				getDataGroup.SuccessCallback ("#success: get friend list");
			};
			getFriendsList.ErrorCallback = (error) => {
				getDataGroup.ErrorCallback(error.ErrorMessage);
			};
			
			Publish(getFriendsList);				
		}

        public override void PF_UpdateUserStatisticsHandler(PF_UpdateUserStatistics data)
        {
            base.PF_UpdateUserStatisticsHandler(data);

            List<StatisticUpdate> updates = new List<StatisticUpdate>();
            List<string> nameList = data.Data.Keys.ToList<string>();
            for (int i = 0; i < data.Data.Keys.Count; i++) {
                string name = nameList[i];
                int val = data.Data[name];
                updates.Add(new StatisticUpdate { StatisticName = name, Value = val });
            }

            UpdatePlayerStatisticsRequest request = new UpdatePlayerStatisticsRequest
            {
                Statistics = updates
            };

            PlayFabClientAPI.UpdatePlayerStatistics(request, 
                (result)=>{
                // success
                if(data.SuccessCallback != null) {
                    data.SuccessCallback("#UpdateUserStatistics Success");
                }
            },
                (error)=>{
                // failed
                if(data.SuccessCallback != null) {
                    data.SuccessCallback("#UpdateUserStatistics Failed");
                }
            });
        }

        public override void PF_GetLeaderboardHandler(PF_GetLeaderboard data)
        {
            base.PF_GetLeaderboardHandler(data);

            GetLeaderboardRequest request = new GetLeaderboardRequest
            {
                StatisticName = data.StatisticName,
                StartPosition = data.StartPosition,
                MaxResultsCount = data.MaxResultsCount
            };
            PlayFabClientAPI.GetLeaderboard(request,
                (result) => {
                // success
                    GetLeaderboardRequestResultPair pair = new GetLeaderboardRequestResultPair { request = request, result = result };
                    GetLeaderboardRequestResultPairList.Clear();
                    GetLeaderboardRequestResultPairList.Add(pair);
                    if (data.SuccessCallback != null)
                    {
                        data.SuccessCallback("#GetLeaderboard success");
                    }
                },
                (error) => {
                // failed
                    Debug.Log("#GetLeaderboard failed: " + error.ErrorMessage);
                    if (data.FailureCallback != null)
                    {
                        data.FailureCallback("#GetLeaderboard failed: " + error.ErrorMessage);
                    }
                },
                null);
        }

        public override void PF_GetLeaderboardAroundCurrentUserHandler(PF_GetLeaderboardAroundCurrentUser data)
        {
            base.PF_GetLeaderboardAroundCurrentUserHandler(data);

            GetLeaderboardAroundPlayerRequest request = new GetLeaderboardAroundPlayerRequest
            {
                StatisticName = data.StatisticName,
                MaxResultsCount = data.MaxResultsCount
            };
            PlayFabClientAPI.GetLeaderboardAroundPlayer(request,
                (result) => {
                    GetLeaderboardAroundCurrentUserRequestResultPair pair = new GetLeaderboardAroundCurrentUserRequestResultPair { request = request, result = result };
                    GetLeaderboardAroundCurrentUserRequestResultPairList.Clear();
                    GetLeaderboardAroundCurrentUserRequestResultPairList.Add(pair);
                    if (data.SuccessCallback != null)
                    {
                        data.SuccessCallback("#GetLeaderboardAroundCurrentUser success");
                    }
                },
                (error) => {
                // failed
                Debug.Log("PF_GetLeaderboardAroundCurrentUser got a exception");
                if (data.FailureCallback != null)
                {
                    data.FailureCallback("#GetLeaderboardAroundCurrentUser failed: " + error.ErrorMessage);
                }
            },
                null);
        }

        public override void PF_GetFriendLeaderboardHandler(PF_GetFriendLeaderboard data)
        {
            base.PF_GetFriendLeaderboardHandler(data);

            GetFriendLeaderboardRequest request = new GetFriendLeaderboardRequest
            {
                StatisticName = data.StatisticName,
                MaxResultsCount = data.MaxResultCount
            };
            PlayFabClientAPI.GetFriendLeaderboard(request,
                (result) =>
                {
                    GetFriendLeaderboardRequestResultPair pair = new GetFriendLeaderboardRequestResultPair { request = request, result = result };
                    GetFriendLeaderboardRequestResultPairList.Clear();
                    GetFriendLeaderboardRequestResultPairList.Add(pair);
                    if (data.SuccessCallback != null)
                    {
                        data.SuccessCallback("#GetFriendLeaderboard success");
                    }
                },
                (error) =>
                {
                    if (data.FailureCallback != null)
                    {
                        data.FailureCallback("#GetFriendLeaderboard failed: " + error.ErrorMessage);
                    }
                },
                null);
        }

        public override void PF_AddFriendHandler(PF_AddFriend data)
        {
            base.PF_AddFriendHandler(data);
            AddFriendRequest request = new AddFriendRequest() { FriendPlayFabId = data.PlayFabId };
            PlayFabClientAPI.AddFriend(request,
                (result) =>
                {
                    CachedFriendsInfo.Friends.Add(new FriendInfo{FriendPlayFabId = data.PlayFabId});
                    if (data.SuccessCallback != null)
                    {
                        data.SuccessCallback("#AddFriend success");
                    }
                },
                (error) =>
                {
                    if (data.FailureCallback != null)
                    {
                        data.FailureCallback("#AddFriend failed: " + error.ErrorMessage);
                    }
                },
                null);
        }

        public override void PF_RemoveFriendHandler(PF_RemoveFriend data)
        {
            base.PF_RemoveFriendHandler(data);
            RemoveFriendRequest request = new RemoveFriendRequest() { FriendPlayFabId = data.PlayFabId };
            PlayFabClientAPI.RemoveFriend(request,
                (result) =>
                {
                    var singleFriendInfo = CachedFriendsInfo.Friends.Where( a=>a.FriendPlayFabId == data.PlayFabId).SingleOrDefault();
                    CachedFriendsInfo.Friends.Remove(singleFriendInfo);
                    if (data.SuccessCallback != null)
                    {
                        data.SuccessCallback("#RemoveFriend success");
                    }
                },
                (error) =>
                {
                    if (data.FailureCallback != null)
                    {
                        data.FailureCallback("#RemoveFriend failed: " + error.ErrorMessage);
                    }
                },
                null);
        }

        public override void PF_LinkFacebookAccountHandler(PF_LinkFacebookAccount data)
        {
            base.PF_LinkFacebookAccountHandler(data);

            Debug.Log("#PF_LinkFacebookAccountHandler invoked");

            F_Login facebookLoginCommand = new F_Login();
            facebookLoginCommand.LoginCallback = (s) => {

                LinkFacebookAccountRequest req = new LinkFacebookAccountRequest();
                req.AccessToken = FSrv.TokenString;

                PlayFabClientAPI.LinkFacebookAccount(req, (result) => {
                
                    // replace play mode to use Facebook login
                    PlayerPrefs.SetInt(PlayerPrefId.FACEBOOK_LOGIN_PATH_PRIORITY, 1);

                    PF_GetUserCombinedInfo_CommonData getCombindInfoCommand = new PF_GetUserCombinedInfo_CommonData();
                    getCombindInfoCommand.ResultCallback = (res)=>{

                        PF_GetFriendsList getFriendsList = new PF_GetFriendsList();
                        getFriendsList.ResultCallback = (gfl_res) => {
                            RemoveLoadingOperationsCount r_load = new RemoveLoadingOperationsCount();
                            r_load.OperationsCount = 3;
                            Publish(r_load);

                            data.SuccessCallback("#F_login/LinkFacebookAccount/GetCombinedInfo/GetFriendsList success");
                        };
                        getFriendsList.ErrorCallback = (gfl_err) =>
                        {
                            data.FailureCallback(gfl_err.Error.ToString(), (int)gfl_err.Error);
                        };

                        Publish(getFriendsList);

                    };
                    getCombindInfoCommand.ErrorCallback = (error)=>{
                        Debug.Log("#PlayFabClientAPI.LinkFacebookAccount error: " + error.ErrorMessage);
                        data.FailureCallback(error.Error.ToString(), (int)error.Error);
                    };

                    Publish(getCombindInfoCommand);
                }, (PlayFabError error) =>
                {
                    if (error.Error == PlayFabErrorCode.AccountAlreadyLinked)
                    {
                        Debug.Log("本账号已经连接有 Facebook,无法再连接新的 facebook 帐号.");
                        data.FailureCallback(error.Error.ToString(), (int)error.Error);
                    }
                    else if (error.Error == PlayFabErrorCode.LinkedAccountAlreadyClaimed)
                    {
                        Debug.Log("目标 Facebook 帐号下已经有游戏记录, 准备更换登录帐号!");
                        PlayerPrefs.SetInt(PlayerPrefId.FACEBOOK_LOGIN_PATH_PRIORITY, 1);
                        isRelogin = true;
                        // 更换帐号前取消尚未执行的 D_Save, 以免它存到目标帐号上
                        DataService.instance.CancelWaitingSave();

                        LoginWithFacebookRequest req_login_fb = new LoginWithFacebookRequest();
                        req_login_fb.AccessToken = FSrv.TokenString;
                        PlayFabClientAPI.LoginWithFacebook(req_login_fb, (result2) => {

                            // 手动处理登录 结果
                            LoginResult lr = result2;
                            PF_Login login_cmd = new PF_Login();
                            login_cmd.ResultCallback = (succ) => { 
                                Debug.Log("更换帐号后登录成功, 并修改登录参数");
                                // 设定登录参数
                                PlayerPrefs.SetInt("tutorial_passed", 1);

                                // 更换帐号后 重新 Load
                                D_Load lcmd = new D_Load();
                                lcmd.SuccessCallback = (s2) => {
                                    data.SuccessCallback("#need_reload");
                                };
                                lcmd.FailureCallback = (f2) => {
                                    Debug.Log("更换帐号后无法获取账户信息");
                                    data.FailureCallback(error.Error.ToString(), (int)error.Error);
                                };

                                Publish(lcmd);

                                // 手动清除initInfo
                                DataService.instance.LoadToGeneralInfoFromLocal();
                            };
                            login_cmd.ErrorCallback = (fail) => {
                                Debug.Log("更换帐号后无法登录");
                                data.FailureCallback(error.Error.ToString(), (int)error.Error);
                            };
                            LoginResultHandler(lr, login_cmd);

                        }, (error2) =>
                        {
                            Debug.Log("更换账户后登录失败: " + error2.ErrorMessage);
                            data.FailureCallback(error2.Error.ToString(), (int)error2.Error);
                        });
                    }
                    else
                    {
                        Debug.Log("PlayFabClientAPI.LinkFacebookAccount other err: " +
                                error.Error.ToString() + "\n" +
                                error.ErrorMessage); 
                        data.FailureCallback(error.Error.ToString(), (int)error.Error);
                    }
                    
                });
            };

            facebookLoginCommand.ErrorCallback = (e) =>
            {
                data.FailureCallback(e, -999);
            };

            Publish(facebookLoginCommand); 
            
        }

		public override void PF_UnlinkFacebookAccountHandler(PF_UnlinkFacebookAccount data) {
            base.PF_UnlinkFacebookAccountHandler(data);

            Debug.Log("#PF_UnlinkFacebookAccountHandler invoked");

            UnlinkFacebookAccountRequest req = new UnlinkFacebookAccountRequest();
            PlayFabClientAPI.UnlinkFacebookAccount(req, (result) => {

                Debug.Log("#UnlinkFacebookAccount is completed, and try logout next...");
                data.SuccessCallback("#UnlinkFacebookAccount success");
                
            }, (error) => { 
                data.FailureCallback("#UnlinkFacebookAccount failed: " + error.ErrorMessage); 
            });

        }

        public override void PF_GetFriendsListHandler(PF_GetFriendsList data)
        {
            base.PF_GetFriendsListHandler(data);

            GetFriendsListRequest friendsListReq = new GetFriendsListRequest();

            PlayFabClientAPI.GetFriendsList(friendsListReq, (result) =>
            {
                CachedFriendsInfo = result;

                Achievement_SetValueCommand ach = new Achievement_SetValueCommand();
                ach.AchievementID = "a015";
                ach.Value = CachedFriendsInfo.Friends.Count;
                ach.IsGetMax = true;
                Publish(ach);

                for (int i = 0; i < CachedFriendsInfo.Friends.Count; i++)
                {
                    FriendInfo unit = CachedFriendsInfo.Friends[i];
                    string userDataKey = unit.FriendPlayFabId;
                    if (!DataService.instance.ExtraUserInfoDic.ContainsKey(userDataKey))
                    {
                        var extraUserInfo = new ExtraUserInfo();
                        extraUserInfo.PlayFabId = userDataKey;
                        extraUserInfo.DisplayName = unit.TitleDisplayName;
                        extraUserInfo.FacebookId = (unit.FacebookInfo != null) ? unit.FacebookInfo.FacebookId : null;
                        extraUserInfo.FacebookName = (unit.FacebookInfo != null) ? unit.FacebookInfo.FullName : null;

                        DataService.instance.ExtraUserInfoDic.Add(userDataKey, extraUserInfo);
                    }
                   
                }
                data.ResultCallback(result);
            },
            (error) =>
            {
                if (error.Error == PlayFabErrorCode.FacebookAPIError)
                {
                    // facebook token invalidate
                    // try again
                    GetFriendsListRequest request = new GetFriendsListRequest()
                    {
                        IncludeFacebookFriends = false
                    };
                    PlayFabClientAPI.GetFriendsList(request, (result) =>
                    {
                        Debug.Log("#GetFriendsList Facebook Link Error.");
                        CachedFriendsInfo = result;
                        data.ResultCallback(result);
                    },
                    (error2) =>
                    {
                        data.ErrorCallback(error2);
                    });
                }
                else
                {
                    data.ErrorCallback(error);
                }
            });

        }

        #region PF_GetUserData
        public override void PF_GetUserDataHandler(PF_GetUserData data)
        {
            base.PF_GetUserDataHandler(data);
            GetUserDataRequest request = new GetUserDataRequest();
            request.PlayFabId = data.PlayFabId;
            request.Keys = data.RequestKeys;
            PlayFabClientAPI.GetUserData( request, (result) => {
                // 故意多此一步, 去掉本机以前是相同 request 的获取记录
                GetUserDataRequestResultPair thisPair = new GetUserDataRequestResultPair { request = request, result = result };
                foreach (GetUserDataRequestResultPair oldPair in GetUserDataRequestResultPairList)
                {
                    if (GetUserDataRequestResultPair.IsSameRequest(oldPair, thisPair))
                    {
                        GetUserDataRequestResultPairList.Remove(oldPair);
                        break;
                    }
                }
                GetUserDataRequestResultPairList.Add(thisPair);
                data.ResultCallback(result);
            }, 
            (error) => {
                data.ErrorCallback(error);
            });
        }
        #endregion


		public override void PF_UpdateUserTitleDisplayNameHandler(PF_UpdateUserTitleDisplayName data)
		{
			base.PF_UpdateUserTitleDisplayNameHandler(data);

			UpdateUserTitleDisplayNameRequest request = new UpdateUserTitleDisplayNameRequest();
			request.DisplayName = data.DisplayName;

			PlayFabClientAPI.UpdateUserTitleDisplayName(request, 
			(result) => {
				if(CachedPlayerInfo != null){
					CachedPlayerInfo.InfoResultPayload.AccountInfo.TitleInfo.DisplayName = result.DisplayName;
				}
				data.SuccessCallback(result.DisplayName);
			}, 
			(error) => {
				data.FailureCallback(((int)error.Error).ToString());
			});            
		}


		public override void PF_CheckAndUpdateUserDataRevisionHandler(PF_CheckAndUpdateUserDataRevision data)
		{
			base.PF_CheckAndUpdateUserDataRevisionHandler(data);
			int serverDataRevision = DSrv.GeneralInfo.MiscTable["_ServerDataRevision"]["v0"].Value<int>();
			int localDataRevision=0;

			if ( IsNewlyCreated ) {
				// 如果是新创建帐号，由于本地第一次装，直接认为版本匹配
				PlayerPrefs.SetInt(PlayFabItemId.GENERAL_SERVER_DATA_REVISION, serverDataRevision);
				localDataRevision = PlayerPrefs.GetInt(PlayFabItemId.GENERAL_SERVER_DATA_REVISION, serverDataRevision);
			} else {
				// 非新创建帐号，如果本地版本不存在， 以 0 视作不同版本
				localDataRevision = PlayerPrefs.GetInt(PlayFabItemId.GENERAL_SERVER_DATA_REVISION, 0);
			}

			sylalia.E.print(new {
				ServerDataRevision = serverDataRevision,
				LocalDataRevision = localDataRevision
			},LogTag);

			if(localDataRevision >= serverDataRevision) {
				data.SuccessCallback("#no need to update");
			} else {
				PF_UpdateUserData request = new PF_UpdateUserData();
				request.IsSet = true;


				Dictionary<string, string> change= new Dictionary<string, string>();

				request.Change = change;
				request.Permission = UserDataPermission.Public;
				request.SuccessCallback = (s) => {
					// 设置本地已经是最新
					localDataRevision = 1;
					PlayerPrefs.SetInt(PlayFabItemId.GENERAL_SERVER_DATA_REVISION, localDataRevision);
					// 通知播放成功动画
					Noti_PostNotification c;
					if(localDataRevision == serverDataRevision) {
						c = new Noti_PostNotification();
						c.Content = "Update successful, please wait.";
						Publish(c);
						data.FailureCallback("#Current login task is over. Wait for next login.");
					} else if ( localDataRevision < serverDataRevision ) {
						c = new Noti_PostNotification();
						c.Content = "Updating, please wait.";
						Publish(c);
						data.FailureCallback("#Game version is not supported.");
					}

                    // 并发回 Data Load
                    SFSrv.DataLoad();
				};
				request.FailureCallback = (error) => {
					// 提示有点问题，重启客户端
					Noti_PostNotification c = new Noti_PostNotification();
					c.Content = "Update failed.";
					Publish(c);


					// 一定要fail回去，不然流程不变...
					data.FailureCallback("#Current login task is over.");
					DataService.instance.RestartFullGame();
				};
				
				Publish(request);
			}
		}

        
        /// <summary>
        /// Helper Method
        /// </summary>
        /// <param name="data"></param>
        public override void PF_RunCloudScriptHandler(PF_RunCloudScript data)
        {
            base.PF_RunCloudScriptHandler(data);

            ExecuteCloudScriptRequest request = new ExecuteCloudScriptRequest();
            request.FunctionName = data.ActionId;
            request.FunctionParameter = JObject.Parse(data.ParamsEncoded);        

            PlayFabClientAPI.ExecuteCloudScript(request, (s) => {
                data.SuccessCallback(s.FunctionResult.ToString());
            }, (f) =>{
                data.FailureCallback("PlayFabClientAPI.RunCloudScript failed: "+f.ErrorMessage);
            });
        }

		public bool IsLocalContainFacebookPicture(string playfab_id){

			if(DataService.instance.ExtraUserInfoDic.ContainsKey(playfab_id)){
				string facebook_id = DataService.instance.ExtraUserInfoDic[playfab_id].FacebookId;
				
				if(!string.IsNullOrEmpty(facebook_id)){
					if( (FacebookService.Instance.cached_user_picture_texs != null) && FacebookService.Instance.cached_user_picture_texs.ContainsKey(facebook_id)){
						return true;
					}

					if(File.Exists( FacebookService.Instance.PictureCachePathWithFacebookId(facebook_id) ) ) {					
						return true;
					}
				}
			}

			return false;
		}
		
		public override void PF_RetrieveFBUserPictureHandler(PF_RetrieveFBUserPicture data)
		{
			base.PF_RetrieveFBUserPictureHandler(data);

			if(DataService.instance.ExtraUserInfoDic == null) {
				string e = "Need initialize DataService.instance.ExtraUserInfoDic!!";
				Debug.Log(e);
				data.FailureCallback(e);
				return;
			}

			if(!DataService.instance.ExtraUserInfoDic.ContainsKey(data.PlayFabId)) {
				string e = "Need relogin game to get changed Facebook friends!!";
				data.FailureCallback(e);
				return;
			}

			string facebook_id = DataService.instance.ExtraUserInfoDic[data.PlayFabId].FacebookId;

			F_RetrieveUserPicture retrieveCmd = new F_RetrieveUserPicture();
			retrieveCmd.FacebookId = facebook_id;
			retrieveCmd.ResultCallback = data.SuccessCallback;
			retrieveCmd.ErrorCallback = data.FailureCallback;

			Publish( retrieveCmd );
		}

	}
}
