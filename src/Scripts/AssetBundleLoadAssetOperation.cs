using System.Collections;
using UnityEngine;

namespace RenleDor.AEX
{
    /// <summary>
    /// A load of one asset, to be waited for with StartCoroutine; the asset is read when the operation is made.
    /// </summary>
    public class AssetBundleLoadAssetOperation : IEnumerator
    {
        private readonly Object _asset;

        public AssetBundleLoadAssetOperation(Object asset)
        {
            _asset = asset;
        }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return !IsDone();
        }

        public void Reset()
        {
        }

        public bool IsDone()
        {
            return true;
        }

        public T GetAsset<T>() where T : Object
        {
            return _asset as T;
        }
    }
}
