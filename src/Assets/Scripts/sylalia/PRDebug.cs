/*
 * Logs a tagged message, with no extra values, at log level.
 */
using UnityEngine;

namespace sylalia
{
    public static class PRDebug
    {
        public static void print(object message, string tag = "default")
        {
            Debug.Log(LogFormat.Line(message, tag, null, null, null, ""));
        }
    }
}
