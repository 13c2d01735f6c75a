using System.Collections.Generic;
using UnityEngine;

namespace RenleDor.AEX
{
    /// <summary>
    /// The asset settings under Resources: what the level loader preloads once the level data is in.
    /// </summary>
    public class AssetBundleSettings : ScriptableObject
    {
        private static AssetBundleSettings _instance;

        public static AssetBundleSettings Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = Resources.Load<AssetBundleSettings>("AssetBundleSettings");
                }
                return _instance;
            }
        }

        public List<AssetBundlePreloadStruct> preloadAssets = new List<AssetBundlePreloadStruct>();

        public List<ResourcesPreloadStruct> resPreloadAssets = new List<ResourcesPreloadStruct>();
    }
}
