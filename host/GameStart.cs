// The start: does what Unity does with the game's first scene. It makes the uFrame kernel's GameObject,
// puts every SystemLoader and every Service of the game on it, boots the kernel and runs the player loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using uFrame.Kernel;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace AEX.Host
{
    public static class GameStart
    {
        // The game's assembly, where the scene's loaders and services are found by type.
        public static Assembly Game { get { return Assembly.Load("AEX"); } }

        // The incubator's own scene holds this loader, not the kernel scene.
        static readonly string[] NotInKernelScene = { "InGameIncubatorSystemLoader" };

        public static List<Type> SystemLoaderTypes { get { return Placed(typeof(SystemLoader)); } }

        public static List<Type> ServiceTypes { get { return Placed(typeof(SystemServiceMonoBehavior)); } }

        static List<Type> Placed(Type kind)
        {
            var types = Game.GetTypes()
                .Where(t => kind.IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition && t.GetConstructor(Type.EmptyTypes) != null)
                .ToList();
            // the scene holds the concrete class, not the generated base it derives from
            return types.Where(t => !types.Any(other => other != t && t.IsAssignableFrom(other)) && !NotInKernelScene.Contains(t.Name))
                .OrderBy(t => t.FullName, StringComparer.Ordinal)
                .ToList();
        }

        // Loaders the next kernel holds besides the kernel scene's, as another scene's kernel would (the incubator's scene:
        // InGameIncubatorSystemLoader); the boot after it places the kernel scene's alone.
        public static Type[] SceneLoaders = new Type[0];

        // A fresh world: the stand-in servers afresh, the kernel GameObject with the loaders and services, stepped until the kernel has loaded.
        // dataFolder: where the game keeps its saved data (PlayerPrefs, Easy Save); null keeps the current one.
        public static GameObject Boot(string dataFolder = null, int maxFrames = 600)
        {
            if (uFrameKernel.Instance != null) uFrameKernel.Instance.ResetKernel();
            PlayerLoop.Reset();
            StandIns.Reset();
            if (dataFolder != null) Application.UseDataFolder(dataFolder);
            SceneManager.sceneLoaded -= SceneLoaded;
            SceneManager.sceneLoaded += SceneLoaded;
            SceneManager.sceneUnloaded -= Scenes.Unloaded;
            SceneManager.sceneUnloaded += Scenes.Unloaded;

            var kernel = PlaceKernel();
            foreach (var type in SceneLoaders) kernel.AddComponent(type);
            SceneLoaders = new Type[0];
            for (int frame = 0; frame < maxFrames && !uFrameKernel.IsKernelLoaded && !Application.isQuitting; frame++)
                PlayerLoop.Step();
            return kernel;
        }

        // IntroScene holds the kernel: loaded again (the game's full restart) with no kernel standing, it places it again.
        static void SceneLoaded(Scene scene, LoadSceneMode mode)
        {
            Debug.Log("Scene loaded: " + scene.name);
            if (scene.name == "IntroScene" && uFrameKernel.Instance == null) PlaceKernel();
            Scenes.Loaded(scene.name);
        }

        static GameObject PlaceKernel()
        {
            var kernel = new GameObject("_Kernel");
            kernel.AddComponent<uFrameKernel>();
            foreach (var type in SystemLoaderTypes) kernel.AddComponent(type);
            foreach (var type in ServiceTypes) kernel.AddComponent(type);
            return kernel;
        }
    }
}
