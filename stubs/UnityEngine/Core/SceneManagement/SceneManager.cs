// Stands in for UnityEngine.SceneManagement: scenes are names only; loading records them, they hold no objects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name) { this.name = name; }
        public string name { get; }
        public bool isLoaded { get { return name != null && SceneManager.loaded.Contains(name); } }
        public bool IsValid() { return name != null; }
    }

    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public static class SceneManager
    {
        internal static readonly List<string> loaded = new List<string>();
        static string active;

        // Raised after each load, as Unity raises it once a scene has loaded.
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityEngine.Events.UnityAction<Scene> sceneUnloaded;

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        /// <summary>
        /// The load takes effect at once and sceneLoaded is raised before returning, whereas Unity
        /// finishes a LoadScene load on the next frame. Unloading here destroys no objects.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single) foreach (var scene in loaded.ToArray()) UnloadScene(scene);
            if (!loaded.Contains(sceneName)) loaded.Add(sceneName);
            if (mode == LoadSceneMode.Single || active == null) active = sceneName;
            if (sceneLoaded != null) sceneLoaded(new Scene(sceneName), mode);
        }

        public static bool UnloadScene(string sceneName)
        {
            if (!loaded.Remove(sceneName)) return false;
            if (active == sceneName) active = loaded.Count > 0 ? loaded[0] : null;
            if (sceneUnloaded != null) sceneUnloaded(new Scene(sceneName));
            return true;
        }

        public static Scene GetSceneByName(string name) { return loaded.Contains(name) ? new Scene(name) : default; }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            active = scene.name;
            return true;
        }

        internal static void Reset() { loaded.Clear(); active = null; }
    }
}
