/*
 * Static wrappers over Unity's Debug.Log; the tagged forms put the tag in square brackets before
 * the message.
 */
using UnityEngine;

namespace PogoTools
{
    public static class PRDebug
    {
        public static void TagLog(string tag, Color color, object message)
        {
            Debug.Log(Format(tag, message));
        }

        public static void TagLog(string tag, object message)
        {
            Debug.Log(Format(tag, message));
        }

        public static void Log(string message)
        {
            Debug.Log(message);
        }

        public static void Log(string message, Color color)
        {
            Debug.Log(message);
        }

        private static string Format(string tag, object message)
        {
            // Example: tag "Net" and message 42 give "[Net] 42"; a null message prints as null.
            return "[" + tag + "] " + (message == null ? "null" : message.ToString());
        }
    }
}
