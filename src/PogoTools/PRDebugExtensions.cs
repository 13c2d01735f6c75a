using UnityEngine;

namespace PogoTools
{
    public static class PRDebugExtensions
    {
        /// <summary>
        /// "tag".TagLog(color, message): PRDebug.TagLog with the string as its tag.
        /// </summary>
        public static void TagLog(this string tag, Color color, object message)
        {
            PRDebug.TagLog(tag, color, message);
        }
    }
}
