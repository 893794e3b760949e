/*
 * Downloads a slot game's assets one after another and hands each to a shared cache or to disk,
 * reporting progress, telemetry and a final success or error callback. Init must run first: it
 * points PhantomAssetBundle at the persistent data directory and deletes stale .unity3d files
 * there. LoadGameAssets turns the game's asset list into URLs and starts DownloadRoutine as a
 * coroutine on the singleton instance. The caller gets a DownloadHandle back at once and can
 * cancel through it.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using RENNOTIA.Foundation.CALTANEX.Telemetry;
using Solmevio;
using UnityEngine;

namespace RENNOTIA.Foundation.CALTANEX
{
    public class AssetBundleDownloadManager : SGMonoBehaviourSingleton<AssetBundleDownloadManager>
    {
        public static readonly string DestinationPath = Application.persistentDataPath + Path.DirectorySeparatorChar;

        public static void Init()
        {
            PhantomAssetBundle.PersistentDataRelativePath = DestinationPath;

            // Directory.GetFiles without a search option looks only at the top level of the
            // directory, not its subfolders.
            var OgvFiles = Directory.GetFiles(DestinationPath, "*.unity3d");
            foreach (var Ogvfile in OgvFiles)
            {
                File.Delete(Ogvfile);
            }
        }

        public static DownloadHandle LoadGameAssets(SlotInfo game, Action onSuccess, Action<string> onError, Action<float> onProgress = null)
        {
            // Substituting a no-op lets DownloadRoutine call onProgress without null checks.
            if (onProgress == null)
                onProgress = progress => { };
            var basePath = global::CasinoInfo.GetDataServerHostName(true) + global::CasinoInfo.GetDataServerAssetPath();
            var downloads = game.Assets
                .Select(asset =>
                {
                    if (asset.type == AssetDownloadType.Ogv)
                    {
                        return new DownloadInfo()
                        {
                            url = basePath + asset.name + ".ogv",
                            version = asset.version,
                            bundleName = asset.name,
                            type = asset.type
                        };
                    }
                    else
                  {
                    // Asset bundle URLs carry the major and minor version, e.g. name "reels" at
                    // version 1.2 gives basePath + "reels.1.2.unity3d".
                    string str = string.Format("{0}{1}.{2}.{3}.unity3d", basePath, asset.name, asset.version.major, asset.version.minor );
                    string result = Uri.EscapeUriString(str);
                    Debug.Log("url: " + result);

                    // Every non-Ogv asset is treated as an AssetBundle, so each entry built here
                    // is either Ogv or AssetBundle.
                    return new DownloadInfo()
                    {
                        url = result,
                        version = asset.version,
                        bundleName = asset.name,
                        type = AssetDownloadType.AssetBundle
                    };
                    }
                })
                .ToArray();
            var handle = new DownloadHandle();
            // Unity runs the coroutine synchronously up to its first yield before StartCoroutine
            // returns.
            Instance.StartCoroutine(Instance.DownloadRoutine(handle, downloads, onSuccess, onError, onProgress));
            return handle;
        }

        private IEnumerator DownloadRoutine(DownloadHandle handle, DownloadInfo[] downloads, Action onSuccess, Action<string> onError, Action<float> onProgress)
        {
            var totalDownloadStartTime = DateTime.Now;
            var progressCounter = 0f;

            foreach (var download in downloads)
            {
                PerformanceTracking.TrackEvent("Downloading from url: " + download.url);
                var bundleDownloadStartTime = DateTime.Now;
                WWW www;
                switch (download.type)
                {
                    case AssetDownloadType.AssetBundle:
                        // Unity's cache reuses a stored bundle when the build number matches, so
                        // only the build field decides a re-download.
                        www = WWW.LoadFromCacheOrDownload(download.url, download.version.build);
                        break;
                    case AssetDownloadType.Ogv:
                        www = new WWW(download.url);
                        break;
                    default:
                        onError(download.bundleName + " - Unexpected download type: " + download.type);
                        yield break;
                }
                while (!www.isDone)
                {
                    // progressCounter holds the finished fraction; with 4 downloads and the second
                    // at 50%, this reports 0.25 + 0.5/4 = 0.375.
                    onProgress(progressCounter + (www.progress / downloads.Length));
                    yield return null;

                    // Cancellation is seen only while a download is still pending, and neither
                    // onSuccess nor onError is called when it is.
                    if (handle.canceled)
                    {
                        TelemetryManager.TrackAssetBundleDownloaded(download.bundleName, bundleDownloadStartTime, totalDownloadStartTime, false, handle.canceled);
                        yield break;
                    }
                }

                if (!string.IsNullOrEmpty(www.error))
                {
                    TelemetryManager.TrackAssetBundleDownloaded(download.bundleName, bundleDownloadStartTime, totalDownloadStartTime, false, handle.canceled);
                    // Dropping the bundles preloaded so far keeps a partly loaded game's assets
                    // out of the cache.
                    PhantomAssetBundle.ClearPreloadedAssetBundles();
                    onError(download.bundleName + " - " + www.error);
                    yield break;
                }

                progressCounter += 1f / downloads.Length;

                //	Add the downloaded asset to the cache for use inside the slot during loading
                switch (download.type)
                {
                    case AssetDownloadType.AssetBundle:
                        PhantomAssetBundle.AddPreloadedAssetBundle(download.bundleName + ".unity3d", www.assetBundle);
                        break;
                    case AssetDownloadType.Ogv:
                        // The video is saved under the bare asset name, without the .ogv
                        // extension.
                        File.WriteAllBytes(DestinationPath + download.bundleName, www.bytes);
                        break;
                }                

                TelemetryManager.TrackAssetBundleDownloaded(download.bundleName, bundleDownloadStartTime, totalDownloadStartTime, true, handle.canceled);
            }

            // With nothing to download, this yield keeps onSuccess from firing inside
            // StartCoroutine, before LoadGameAssets has returned the handle.
            if (downloads.Length == 0)
            {
                yield return null;
            }

            onSuccess();
        }

        public class DownloadHandle
        {
            /// <summary>
            /// The caller sets this flag, and the running routine checks it once per frame while a
            /// download is pending.
            /// </summary>
            public bool canceled;
        }

        struct DownloadInfo
        {
            public string url;
            public AssetVersion version;
            public string bundleName;
            public AssetDownloadType type;
        }
    }
}
