// Stands in for UnityEngine.Application: data folders, platform facts and Quit.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        static string persistent;
        static bool quitNotified;

        public static string persistentDataPath
        {
            get
            {
                if (persistent == null)
                {
                    string env = Environment.GetEnvironmentVariable("AEX_DATA_DIR");
                    persistent = Path.GetFullPath(string.IsNullOrEmpty(env) ? Path.Combine(Environment.CurrentDirectory, ".aex-data") : env);
                }
                Directory.CreateDirectory(persistent);
                return persistent;
            }
        }

        // Stand-in only: points persistentDataPath (and PlayerPrefs) at another folder.
        public static void UseDataFolder(string path)
        {
            persistent = Path.GetFullPath(path);
            Directory.CreateDirectory(persistent);
            PlayerPrefs.Reload();
        }

        public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "GameData"); } }
        public static string version { get { return "1.0"; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        // The game's phone platform: its platform checks pick the device-id login and the Android services.
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        // Raised for each message the game logs.
        public static event LogCallback logMessageReceived;

        internal static void Logged(string text, LogType type) { if (logMessageReceived != null) logMessageReceived(text, "", type); }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        // Stand-in only: set by Quit; PlayerLoop.Run stops on it, PlayerLoop.Reset clears it.
        public static bool isQuitting { get; private set; }

        public static void Quit()
        {
            isQuitting = true;
        }

        internal static void NotifyQuit()
        {
            if (quitNotified) return;
            quitNotified = true;
            World.NotifyQuit();
        }

        internal static void Reset() { isQuitting = false; quitNotified = false; }
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
    }

    public enum SystemLanguage
    {
        English = 10,
    }
}
