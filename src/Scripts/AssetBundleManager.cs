/*
 * Looks up game assets by bundle and asset name, first in a preload cache keyed "bundle/name" and
 * otherwise through Resources.Load on the same path. The typed getters and GetSprite all lead into
 * GetAssetByType. LoadAssetAsync wraps an immediate load in an operation object, and
 * GetAssetsWithView instantiates a prefab and attaches and binds its view. A second cache serves
 * assets by a full key.
 */
using System;
using System.Collections.Generic;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UnityEngine;
using Object = UnityEngine.Object;

namespace RenleDor.AEX
{
    /// <summary>
    /// The game's assets by bundle and name. The bundles are not built here: an asset "name" of bundle "bundle"
    /// is the Resources asset "bundle/name"; the url id (which server the bundle came from) changes nothing.
    /// </summary>
    public static class AssetBundleManager
    {
        /// <summary>
        /// Entries are only read here; a load through Resources does not add anything to this
        /// cache.
        /// </summary>
        public static Dictionary<string, Object> preloadedAssets = new Dictionary<string, Object>();

        public static Dictionary<string, Object> resPreloadedAssets = new Dictionary<string, Object>();

        public static string makeAssetPreloadKey(string assetBundleName, string assetName)
        {
            // For example, bundle "guiimages" and asset "icon" give the key and Resources path
            // "guiimages/icon".
            return assetBundleName + "/" + assetName;
        }

        public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type, string urlId = "default")
        {
            // The load happens now, before the operation is returned; its MoveNext returns false
            // at once, so waiting on it ends immediately.
            return new AssetBundleLoadAssetOperation(LoadAsset(assetBundleName, assetName, type));
        }

        public static Object GetAssetByType(string assetBundleName, string assetName, Type type, string urlId = "default")
        {
            Object asset;
            // A cached entry is used only if it is non-null under Unity's null check, so destroyed
            // objects count as missing, and if it is of the requested type. Otherwise the typed
            // Resources load runs.
            if (preloadedAssets != null
                && preloadedAssets.TryGetValue(makeAssetPreloadKey(assetBundleName, assetName), out asset)
                && asset != null && type.IsInstanceOfType(asset))
            {
                return asset;
            }
            return LoadAsset(assetBundleName, assetName, type);
        }

        public static T GetAssetByType<T>(string assetBundleName, string assetName, string urlId = "default") where T : Object
        {
            // `as` turns a missing asset, or one that is not a T, into null.
            return GetAssetByType(assetBundleName, assetName, typeof(T), urlId) as T;
        }

        public static Sprite GetSprite(string assetBundleName, string spriteName, string urlId = "default")
        {
            return GetAssetByType<Sprite>(assetBundleName, spriteName, urlId);
        }

        public static SkeletonDataAsset GetSpineSkeletonData(string assetBundleName)
        {
            // Loads from the Resources path equal to the bundle name alone, bypassing both caches.
            return Resources.Load<SkeletonDataAsset>(assetBundleName);
        }

        public static Object GetResPreloadedAsset(string key)
        {
            Object asset;
            if (resPreloadedAssets != null && resPreloadedAssets.TryGetValue(key, out asset) && asset != null)
            {
                return asset;
            }
            // On a miss or a destroyed entry, the key itself is used as the Resources path and
            // loaded without a type filter.
            return Resources.Load(key);
        }

        public static T GetAssetsWithView<T>(string assetBundleName, string assetName, string urlId = "default") where T : ViewBase
        {
            return GetAssetsWithView<T>(assetBundleName, assetName, null, false, urlId);
        }

        /// <summary>
        /// A copy of the prefab with its view of type T bound at once to the view's model (its own, if none is given): the
        /// callers set the model and run its commands before the copy's first frame.
        /// </summary>
        public static T GetAssetsWithView<T>(string assetBundleName, string assetName, ViewModel viewModel, bool isUI = false, string urlId = "default") where T : ViewBase
        {
            GameObject prefab = GetAssetByType<GameObject>(assetBundleName, assetName, urlId);
            if (prefab == null)
            {
                Debug.LogError("AssetBundleManager: no asset " + makeAssetPreloadKey(assetBundleName, assetName));
                return null;
            }

            // Components are added to this copy, never to the prefab.
            GameObject go = Object.Instantiate(prefab);
            T view = go.GetComponent<T>();
            if (view == null)
            {
                view = go.AddComponent<T>();
            }

            if (viewModel != null)
            {
                view.ViewModelObject = viewModel;
                // SetupBindings runs only if the view is not already bound, so a view that has
                // bound itself is not bound twice.
                if (!view.IsBound)
                {
                    view.SetupBindings();
                }
            }
            else
            {
                ViewService.FetchViewModel(view);
            }
            return view;
        }

        private static Object LoadAsset(string assetBundleName, string assetName, Type type)
        {
            return Resources.Load(makeAssetPreloadKey(assetBundleName, assetName), type);
        }
    }
}
