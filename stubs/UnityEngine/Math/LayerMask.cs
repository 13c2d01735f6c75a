// Stands in for UnityEngine.LayerMask: layer names to numbers, Unity's built-in ones first, the project's given free numbers as they are asked for.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
        };
        static int nextFree = 8;

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            lock (layers)
            {
                if (layers.TryGetValue(layerName, out int layer)) return layer;
                if (nextFree > 31) return -1;
                layers[layerName] = nextFree;
                return nextFree++;
            }
        }
    }
}
