/*
 * Holds one small per-player Container in memory and syncs it as JSON with PlayFab user data under
 * a single key. Load fetches it through the client API, while LoadFromUserCommonData reads already
 * cached player info; each sets isReady after a successful read. Callers such as TutorialTC change
 * fields on data and then call Save, which writes the whole record back.
 */
using PlayFab;
using PlayFab.ClientModels;
using RenleDor.AEX;
using PogoTools;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;
using static I2.Loc.ScriptLocalization;

public class MiscUserDataManager : Singleton<MiscUserDataManager>
{
    // the services of the kernel that stands now (a full restart places new ones)
    public DataService ds { get { return DataService.instance; } }
    public PlayFabService pfs { get { return PlayFabService.Instance; } }

    public Container data;

    public bool isReady;

    /// <summary>
    /// The whole Container is stored under this one user data key, so records saved under any other
    /// key are not found by Load.
    /// </summary>
    public static readonly string key = "MiscUserData1";
    public static readonly string lt = "MiscUserDataManager";
    public static readonly Color lc = Color.green;
    public static readonly Color lcr = Color.red;

    protected override void InitializeSingleton()
    {
        base.InitializeSingleton();

        // Fields start at false, null and zero until a load replaces them.
        data = new Container();
        isReady = false;
    }

    public void Save(Action successCallback = null)
    {
        // The full Container is sent each time, so a save overwrites every stored field, not just
        // the one a caller changed.
        var request = new UpdateUserDataRequest
        {
            Data = new Dictionary<string, string>
            {
                { key, JsonConvert.SerializeObject(data) }
            },
            Permission = UserDataPermission.Public
        };

        Action<UpdateUserDataResult> OnSuccess = (result) =>
        {
            PRDebug.TagLog(lt, lc, "UpdateUserData success");
            if (successCallback != null)
            {
                successCallback();
            }
        };

        Action<PlayFabError> OnError = (err) =>
        {
            PRDebug.TagLog(lt, lcr, "UpdateUserData failed: " + err.ErrorMessage);

            // On failure the local change stays in memory, successCallback is not called, and the
            // user gets a network error notice.
            DataService.instance.Publish(new Noti_PostNotification { Content = Get("Noti/LOC_Noti_Network_Err") });
        };

        PlayFabClientAPI.UpdateUserData(request, OnSuccess, OnError);
    }

    public void Load()
    {
        var request = new GetUserDataRequest { Keys = new List<string> { key } };
        Action<GetUserDataResult> OnSuccess = (result) =>
        {
            // If the key is missing, data keeps its current values; on error, isReady is not set.
            if (result.Data.ContainsKey(key))
            {
                data = JsonConvert.DeserializeObject<Container>(result.Data[key].Value);
            }

            PRDebug.TagLog(lt, lc, "GetUserData success");

            isReady = true;
        };

        Action<PlayFabError> OnError = (err) =>
        {
            PRDebug.TagLog(lt, lcr, "GetUserData failed: " + err.ErrorMessage);
        };
        PlayFabClientAPI.GetUserData(request, OnSuccess, OnError);
    }

    public void LoadFromUserCommonData()
    {
        if (pfs.CachedPlayerInfo.InfoResultPayload.UserData.TryGetValue(key, out UserDataRecord value))
        {
            data = JsonConvert.DeserializeObject<Container>(value.Value);
        }
        else
        {
            // With no stored record, every Container field is reset to its default, matching a
            // fresh Container.
            data.NatureTimePassed = false;
            data.ReplayAdsLockNatureTimePassedStart = null;
            data.UsedTicket = false;
            data.TutorialTCAlreadyGet = 0;
        }

        isReady = true;
    }

    public void Log()
    {
        PRDebug.TagLog(lt, lc, JsonConvert.SerializeObject(data));
    }

    public void Clear()
    {
        data = new Container();
        // The defaults are written back remotely at once, with no success callback.
        Save();
    }


    public class Container
    {
        public bool NatureTimePassed;

        public bool UsedTicket;

        public DateTime? ReplayAdsLockNatureTimePassedStart;

        public int TutorialTCAlreadyGet;
    }
}
