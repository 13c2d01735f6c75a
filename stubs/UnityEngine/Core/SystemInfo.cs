// Stands in for UnityEngine.SystemInfo: facts about the device; no image effects without a renderer.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static bool supportsImageEffects { get { return false; } }
    }
}
