// Stand-in for the game's AssetBundles loader (AssetBundleManager, load operations, Utility), written for this project from the game's calls, not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssetBundles
{
    /// <summary>
    /// Bundles are not downloaded: an asset resolves through the engine's Resources registrations,
    /// at once, so the downloading tables stay empty.
    /// </summary>
    public static class AssetBundleManager
    {
        public static Dictionary<string, WWW> m_DownloadingWWWs = new Dictionary<string, WWW>();
        public static Dictionary<string, string> m_DownloadingErrors = new Dictionary<string, string>();

        public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, int version, string assetName, Type type)
        {
            return new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type);
        }

        public static void UnloadAssetBundle(string assetBundleName) { }
    }

    /// <summary>A load in progress; usable as a coroutine (it ends when IsDone).</summary>
    public abstract class AssetBundleLoadAssetOperation : IEnumerator
    {
        public abstract bool IsDone();

        public abstract T GetAsset<T>() where T : UnityEngine.Object;

        public object Current { get { return null; } }
        public bool MoveNext() { return !IsDone(); }
        public void Reset() { }
    }

    public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
    {
        public string m_DownloadingError;

        private readonly UnityEngine.Object asset;

        /// <summary>
        /// The asset is looked up as the game's own local copies are: "SlotMachines/&lt;asset&gt;",
        /// else "&lt;asset&gt;"; a miss sets m_DownloadingError.
        /// </summary>
        public AssetBundleLoadAssetOperationFull(string assetBundleName, string assetName, Type type)
        {
            asset = Resources.Load("SlotMachines/" + assetName) ?? Resources.Load(assetName);
            if (asset == null || !type.IsInstanceOfType(asset))
            {
                asset = null;
                m_DownloadingError = string.Format("{0}: no asset {1}", assetBundleName, assetName);
            }
        }

        public override bool IsDone() { return true; }

        public override T GetAsset<T>() { return asset as T; }
    }

    public static class Utility
    {
        public static string GetPlatformName() { return "Android"; }
    }
}
