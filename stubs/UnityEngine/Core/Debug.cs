// Stands in for UnityEngine.Debug: logs to standard output, and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static void Write(string prefix, object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(prefix + text);
            Application.Logged(text, type);
        }

        public static void Log(object message) { Write("", message, LogType.Log); }
        public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args), LogType.Log); }
        public static void LogWarning(object message) { Write("Warning: ", message, LogType.Warning); }
        public static void LogError(object message) { Write("Error: ", message, LogType.Error); }
        public static void LogErrorFormat(string format, params object[] args) { Write("Error: ", string.Format(format, args), LogType.Error); }
        public static void LogException(Exception exception) { Write("Error: ", exception, LogType.Exception); }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
}
