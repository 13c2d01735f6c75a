/*
 * Serializable preload entry: an enable flag and three string keys, listed by AssetBundleSettings.
 */
using System;

namespace RenleDor.AEX
{
    [Serializable]
    public struct AssetBundlePreloadStruct
    {
        public bool enable;

        public string assetBundleName;

        public string assetName;

        public string urlId;
    }
}
