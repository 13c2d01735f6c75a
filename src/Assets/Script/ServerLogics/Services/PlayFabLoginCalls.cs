/*
 * Logs in to PlayFab with a custom id taken from the device, handing the result and error
 * callbacks straight to PlayFabClientAPI.
 */
using System;

using PlayFab;
using PlayFab.ClientModels;

using UnityEngine;

namespace RenleDor.AEX
{
	/// <summary>
	/// PlayFab 的登录调用
	/// </summary>
	public static class PlayFabLoginCalls
	{
		/// <summary>
		/// 用设备Id登录
		/// </summary>
		/// <param name="createAccount">该设备还没有账户时是否创建</param>
		public static void LoginWithDeviceId(bool createAccount, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
		{
			LoginWithCustomIDRequest request = new LoginWithCustomIDRequest();
			request.TitleId = PlayFabSettings.TitleId;
			request.CustomId = SystemInfo.deviceUniqueIdentifier;
			// With CreateAccount false, a device that has no account yet gets the error callback
			// instead of a new account.
			request.CreateAccount = createAccount;

			PlayFabClientAPI.LoginWithCustomID(request, resultCallback, errorCallback);
		}
	}
}
