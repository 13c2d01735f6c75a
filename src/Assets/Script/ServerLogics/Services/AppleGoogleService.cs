using UnityEngine;
using uFrame.Kernel;

namespace RenleDor.AEX
{
    /// <summary>
    /// Game Center (iOS) / Google Play Games (Android) sign-in and achievements. This build has no platform
    /// sign-in: the player is never signed in, so there are no platform achievements to load.
    /// </summary>
    public class AppleGoogleService : SystemServiceMonoBehavior
    {
        public static AppleGoogleService Instance;

        public override void Setup()
        {
            base.Setup();
            Instance = this;
        }

        public void LoadAchievements()
        {
            Debug.Log("AppleGoogleService.LoadAchievements: not signed in to Game Center / Google Play, nothing loaded.");
        }
    }
}
