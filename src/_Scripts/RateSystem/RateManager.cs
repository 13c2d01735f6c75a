using System.Linq;
using PogoTools;
using UnityEngine;

namespace RenleDor.AEX
{
    /// <summary>
    /// Asks the player to rate the game: once per launch on the main screen after enough cleared stages,
    /// until the player has rated. Four stars or more send the player to the store page.
    /// </summary>
    public class RateManager : Singleton<RateManager>
    {
        public const string RatedKey = "RateManager_Rated";
        public const int ClearedStagesBeforeAsking = 10;
        public const float StoreStars = 4f;

        // the game's page in the store, under the game's id (renledor.aex, the id its App Link names)
        private string StoreUrl = "https://play.google.com/store/apps/details?id=renledor.aex";

        private bool shownThisLaunch;

        private RateScreenViewModel RateScreen
        {
            get { return MenuService.Instance.GetMenuScreenViewModel(typeof(RateScreenViewModel)) as RateScreenViewModel; }
        }

        public void TryShowRateScreen()
        {
            if (shownThisLaunch || PlayerPrefs.GetInt(RatedKey, 0) == 1)
            {
                return;
            }
            DataService dataService = DataService.instance;
            if (dataService == null || dataService.StageInfoList == null)
            {
                return;
            }
            int cleared = dataService.StageInfoList.Count(si => si.StageStatus == StageStatus.Clear);
            if (cleared < ClearedStagesBeforeAsking)
            {
                return;
            }

            RateScreenViewModel rateScreen = RateScreen;
            if (rateScreen == null)
            {
                return;
            }
            shownThisLaunch = true;
            if (!rateScreen.HaveScreenUIContent)
            {
                rateScreen.ExecuteAddScreenUIContainerCmd();
            }
            rateScreen.StarsRateProp.Value = 5f;
            rateScreen.ShowRateText.Value = true;
            rateScreen.IsActive = true;
        }

        public void RateEnsureFunc()
        {
            RateScreenViewModel rateScreen = RateScreen;
            float stars = rateScreen != null ? rateScreen.StarsRateProp.Value : 0f;
            PlayerPrefs.SetInt(RatedKey, 1);
            PlayerPrefs.Save();
            PRDebug.TagLog("RateManager", Color.yellow, "Rated " + stars + " stars");
            if (stars >= StoreStars && !string.IsNullOrEmpty(StoreUrl))
            {
                Application.OpenURL(StoreUrl);
            }
            CloseRateScreen();
        }

        public void CloseRateScreen()
        {
            RateScreenViewModel rateScreen = RateScreen;
            if (rateScreen != null)
            {
                rateScreen.IsActive = false;
            }
        }
    }
}
