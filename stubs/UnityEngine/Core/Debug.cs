// Stands in for UnityEngine.Debug: logs to standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static void Write(string prefix, object message) { Console.WriteLine(prefix + (message == null ? "Null" : message.ToString())); }

        public static void Log(object message) { Write("", message); }
        public static void LogFormat(string format, params object[] args) { Write("", string.Format(format, args)); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogErrorFormat(string format, params object[] args) { Write("Error: ", string.Format(format, args)); }
        public static void LogException(Exception exception) { Write("Error: ", exception); }
    }
}
