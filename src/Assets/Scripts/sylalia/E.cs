using UnityEngine;

namespace sylalia
{
    // Log of the studio's tools for what needs attention: printed as a warning.
    public static class E
    {
        public static void print(object message, string tag = "default", object arg0 = null, object arg1 = null, object arg2 = null, string separator = "")
        {
            Debug.LogWarning(LogFormat.Line(message, tag, arg0, arg1, arg2, separator));
        }
    }
}
