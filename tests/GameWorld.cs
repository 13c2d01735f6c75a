// Boots the game through the start (host/GameStart), each test in its own data folder, and steps the player loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AEX.Host;
using PlayFab;
using PlayFab.ClientModels;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AEX.Tests
{
    /// <summary>
    /// Shared by every test class; the assembly attribute above turns off parallel runs, so one
    /// test's boot never overlaps another's.
    /// </summary>
    public static class GameWorld
    {
        // What the game logged as errors and exceptions, and the scenes it loaded, since the last boot.
        public static readonly List<string> Errors = new List<string>();
        public static readonly List<string> Scenes = new List<string>();

        /// <summary>
        /// The handlers are attached once per process. Boot clears the lists, so they only ever
        /// hold what came after the latest boot.
        /// </summary>
        static GameWorld()
        {
            // Only errors and exceptions are kept. Warnings, asserts and plain logs never reach
            // Errors.
            Application.logMessageReceived += (text, stack, type) => { if (type == LogType.Error || type == LogType.Exception) Errors.Add(text); };
            SceneManager.sceneLoaded += (scene, mode) => Scenes.Add(scene.name);
        }

        // prefs: PlayerPrefs the device holds before the game starts; sceneLoaders: loaders a scene's kernel holds besides the start's.
        public static string Boot(Dictionary<string, int> prefs = null, params Type[] sceneLoaders)
        {
            // Replaced on every boot. With no loaders given, params passes an empty array, so an
            // earlier test's loaders never linger.
            GameStart.SceneLoaders = sceneLoaders;
            // The "N" format gives 32 hex digits with no dashes. A new GUID each boot means no
            // save or prefs from an earlier test can be found.
            var folder = Path.Combine(Path.GetTempPath(), "aex-tests", Guid.NewGuid().ToString("N"));
            // This comes before the prefs are written, so the prefs below belong to this test's
            // folder.
            Application.UseDataFolder(folder);
            if (prefs != null) foreach (var pref in prefs) PlayerPrefs.SetInt(pref.Key, pref.Value);
            // Saved even when prefs is null, so the folder holds a prefs store before the game
            // starts.
            PlayerPrefs.Save();
            // Both lists are cleared before GameStart.Boot, so whatever the boot itself logs or
            // loads still counts.
            Errors.Clear();
            Scenes.Clear();
            // a fresh launch: the game's own singletons start anew, as in a new process
            foreach (var type in GameStart.Game.GetTypes())
                if (type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(PogoTools.Singleton<>))
                    type.BaseType.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // The singletons are reset before the boot. Only types whose direct base is
            // Singleton<> are reset; a type deriving through another class keeps its instance.
            GameStart.Boot(folder);
            Assert.True(uFrameKernel.IsKernelLoaded, "the kernel did not load");
            return folder;
        }

        // Boots a player who has passed the tutorial and the menus' guidance (the TII sections count as done) and steps
        // until the map and the menu have started.
        // userData: what the server holds for this device's player before the game signs in (a returning player).
        public static void BootToMenu(Dictionary<string, string> userData = null)
        {
            Boot(new Dictionary<string, int> { { "tutorial_passed", 1 } });
            if (userData != null)
            {
                // Login comes first, with CreateAccount, so the data update below goes to this
                // device's player. Both results are ignored.
                PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = SystemInfo.deviceUniqueIdentifier, CreateAccount = true }, r => { }, e => { });
                PlayFabClientAPI.UpdateUserData(new UpdateUserDataRequest { Data = userData }, r => { }, e => { });
            }
            // The TII sections are marked only once the menu scene has loaded.
            StepUntil(() => Scenes.Contains("MenuScene"));
            foreach (var key in RenleDor.AEX.TIISettings.Instance.sections.Keys) RenleDor.AEX.TIIService.instance.SetKeyValue(key, true);
            // the menu has started: the snail stands on the map and the main screen shows
            StepUntil(() => RenleDor.AEX.MenuService.Instance.GameStartComplete && Resolve<RenleDor.AEX.MenuRootViewModel>("MenuRoot").CurrentScreenType == typeof(RenleDor.AEX.MainScreenViewModel));
        }

        // The game's full restart, stepped until the new kernel's scene flow has asked for the menu again.
        public static void RestartFullGame()
        {
            // Cleared first. Otherwise MenuScene from the earlier boot would already satisfy the
            // wait below.
            Scenes.Clear();
            RenleDor.AEX.DataService.instance.RestartFullGame();
            StepUntil(() => Scenes.Contains("MenuScene"));
        }

        public static T Resolve<T>(string name = null) where T : class
        {
            return uFrameKernel.Container.Resolve<T>(name);
        }

        public static void Publish(object message)
        {
            uFrameKernel.EventAggregator.Publish(message);
        }

        public static void Step(int frames = 1)
        {
            // Zero or a negative count steps nothing.
            for (int i = 0; i < frames; i++) PlayerLoop.Step();
        }

        /// <summary>
        /// The condition is checked before each step. If it already holds, no frame is stepped.
        /// </summary>
        public static void StepUntil(Func<bool> done, int maxFrames = 3000)
        {
            for (int i = 0; i < maxFrames && !done(); i++) PlayerLoop.Step();
            // The assertion message lists every error the game logged, which shows why the wait
            // ran out.
            Assert.True(done(), "not reached in " + maxFrames + " frames; errors: " + string.Join("\n", Errors));
        }
    }
}
