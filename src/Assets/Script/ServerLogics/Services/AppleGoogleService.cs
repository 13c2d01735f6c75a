using UnityEngine;
using UnityEngine.SocialPlatforms;
using uFrame.Kernel;
using UniRx;

namespace RenleDor.AEX
{
    /// <summary>
    /// Game Center (iOS) / Google Play Games (Android) sign-in and achievements, through Unity's Social API.
    /// The Google Play events (GP_*) come here; GameCenterService hands the Game Center ones (GC_*) on.
    /// </summary>
    public class AppleGoogleService : SystemServiceMonoBehavior
    {
        public static AppleGoogleService Instance;

        // The signed-in player's platform achievements, as last loaded
        public IAchievement[] Achievements = new IAchievement[0];

        public override void Setup()
        {
            base.Setup();
            Instance = this;
            OnEvent<GP_InitGooglePlay>().Subscribe(data => SignIn());
            OnEvent<GP_UpdateAchievement>().Subscribe(data => ReportAchievement(data.ID, data.Count));
            OnEvent<GP_UpdateLeaderboard>().Subscribe(data => ReportScore(data.ID, data.Score));
        }

        public void SignIn()
        {
            Social.localUser.Authenticate(success =>
            {
                Debug.Log("AppleGoogleService: sign-in " + (success ? "done, " + Social.localUser.id : "failed"));
                if (success)
                {
                    LoadAchievements();
                }
            });
        }

        public void LoadAchievements()
        {
            if (!Social.localUser.authenticated)
            {
                return;
            }
            Social.LoadAchievements(achievements => Achievements = achievements);
        }

        // An achievement's level reached: each level is an achievement of its own on the platform
        public void ReportAchievement(string id, int count)
        {
            string achievementId = id + "_" + count;
            Social.ReportProgress(achievementId, 100.0, success => Debug.Log("AppleGoogleService: achievement " + achievementId + (success ? " reported" : " not reported")));
        }

        // With no board given (the win screen's report), the player's total stars go to the total-star board
        public void ReportScore(string id, int score)
        {
            if (string.IsNullOrEmpty(id))
            {
                id = PlayFabItemId.TOTAL_STAR;
                score = DataService.instance.GetTotalStars();
            }
            Social.ReportScore(score, id, success => Debug.Log("AppleGoogleService: score " + score + " on " + id + (success ? " reported" : " not reported")));
        }
    }
}
