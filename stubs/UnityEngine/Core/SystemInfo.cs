// Stands in for UnityEngine.SystemInfo: facts about the device; no image effects without a renderer.
using System;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static bool supportsImageEffects { get { return false; } }

        // One id for this machine, as a device keeps its own across runs.
        public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
    }
}
