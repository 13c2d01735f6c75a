/*
 * Keeps a claim counter for the tutorial TC inside MiscUserDataManager's shared data. IsAlreadyGet
 * reads the counter, and GetOnce and ClearTC change it and save it remotely.
 */
using RenleDor.AEX;
using PogoTools;
using PlayFab;
using PlayFab.ClientModels;
using Newtonsoft.Json;
using System;
using static I2.Loc.ScriptLocalization;
using UnityEngine;

public class TutorialTC : Singleton<TutorialTC>
{
    public static TutorialTC My
    {
        get
        {
            return Instance;
        }
    }

    public bool IsAlreadyGet()
    {
        return MiscUserDataManager.Instance.data.TutorialTCAlreadyGet > 0;
    }

    public void GetOnce(Action successCallback)
    {
        // This increments rather than sets, and IsAlreadyGet only tests for above zero.
        // successCallback runs only after the remote save succeeds.
        MiscUserDataManager.Instance.data.TutorialTCAlreadyGet += 1;
        MiscUserDataManager.Instance.Save(successCallback);
    }

    public void ClearTC()
    {
        MiscUserDataManager.Instance.data.TutorialTCAlreadyGet = 0;
        MiscUserDataManager.Instance.Save(() =>
        {
            PRDebug.TagLog(MiscUserDataManager.lt, MiscUserDataManager.lc, "ClearTC Success!!");
        });
    }
}
