/*
 * A serializable value pair: an enable flag and a string key.
 */
using System;

namespace RenleDor.AEX
{
    [Serializable]
    public struct ResourcesPreloadStruct
    {
        public bool enable;

        public string key;
    }
}
