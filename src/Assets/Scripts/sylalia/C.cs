using UnityEngine;

namespace sylalia
{
    // Console log of the studio's tools: a message under a tag, with up to three extra values.
    public static class C
    {
        public static void print(object message, string tag = "default", object arg0 = null, object arg1 = null, object arg2 = null, string separator = "")
        {
            Debug.Log(LogFormat.Line(message, tag, arg0, arg1, arg2, separator));
        }
    }
}
