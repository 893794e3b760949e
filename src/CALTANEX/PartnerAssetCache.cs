using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using RENNOTIA.Foundation.CALTANEX.Api;
using RENNOTIA.Foundation.CALTANEX.Modal;

namespace RENNOTIA.Foundation.CALTANEX
{
    /// <summary>
    /// Keeps every downloaded texture for the life of the singleton and merges requests for the
    /// same file so each file is fetched at most once while pending.
    /// </summary>
    public class PartnerAssetCache : SGMonoBehaviourSingleton<PartnerAssetCache>
    {
        // Configs for each file that should be preloaded on startup
        [Serializable]
        public struct PartnerAssetConfig
        {
            public string fileName; // Name of the file to preload
            /// <summary>
            /// When true, a failed download hands null to every waiting callback instead of showing
            /// the fatal exit dialog.
            /// </summary>
            public bool allowFailure; // Controls if a failed download should be treated as a fatal error
        }

        [Tooltip("List of file names to preload. These files will be loaded on startup so that they can be made immediately available to partner assets.")]
        public PartnerAssetConfig[] preloadFiles = new PartnerAssetConfig[0];

        private Dictionary<string, Texture2D> cachedTextures = new Dictionary<string, Texture2D>();
        /// <summary>
        /// Holds one multicast delegate per file still downloading; a key exists here only until
        /// ResolveCompletedDownload runs for it.
        /// </summary>
        private Dictionary<string, Action<Texture2D>> pendingRequests = new Dictionary<string, Action<Texture2D>>();

        // Get or download the sprite at the given
        public static void GetSprite(string fileName, Action<Texture2D> onComplete, bool allowFailure = false)
        {
            Instance._GetSprite(fileName, onComplete, allowFailure);
        }

        private void Start()
        {
            // The splash stays up until every preload callback has fired; with an empty preload
            // list it is hidden at once, and a fatal failure leaves it shown.
            SplashScreen.Show(this);

            int loadedImageCount = 0;
            foreach (var fileToPreload in preloadFiles)
            {
                _GetSprite(fileToPreload.fileName, delegate(Texture2D texture)
                {
                    // Counts failed preloads that allow failure too, since they still invoke the
                    // callback with null.
                    loadedImageCount++;
                    // Duplicate names in preloadFiles still each add their own callback, so the
                    // count still reaches the array length.
                    if (loadedImageCount == preloadFiles.Length)
                    {
                        SplashScreen.Hide(this);
                    }
                }, fileToPreload.allowFailure);
            }

            if (preloadFiles.Length == 0)
            {
                SplashScreen.Hide(this);
            }
        }

        private void _GetSprite(string fileName, Action<Texture2D> onComplete, bool allowFailure = false)
        {
            // Pulling the image from the cache works, so no need to go through the network again
            if (cachedTextures.ContainsKey(fileName))
            {
                // Cache hits call back synchronously, before _GetSprite returns, unlike downloads,
                // which call back on a later frame.
                onComplete(cachedTextures[fileName]);
                return;
            }

            // A request for this filename is already pending, so just add onto that callback before returning
            if (pendingRequests.ContainsKey(fileName))
            {
                // Later callers join the first request, so allowFailure from this call is ignored
                // and the first caller's setting decides how a failure is handled.
                pendingRequests[fileName] += onComplete;
                return;
            }

            // This is the first attempt at getting this sprite, so set up tracking and fetch it from the CDN
            pendingRequests.Add(fileName, onComplete);
            StartCoroutine(DownloadRoutine(fileName, allowFailure));
        }

        private IEnumerator DownloadRoutine(string fileName, bool allowFailure)
        {
            // Wait for authentication to finish
            while (!APIHandler.IsReady)
            {
                // Polls once per frame; a download never starts until the API reports ready.
                yield return null;
            }

            string url = CasinoInfo.MobileCdnUrl + CasinoInfo.MobilePartnersAssetsRoot + "/" + fileName;
            WWW www = new WWW(url);
            yield return www;

            // If there are issues with the request
            if (!string.IsNullOrEmpty(www.error))
            {
                if (allowFailure)
                {
                    // Failed downloads are not cached, so a later request for the same file tries
                    // the network again.
                    ResolveCompletedDownload(fileName, null);
                }
                else
                {
                    // On a fatal failure the pending entry is never removed, so later requests for
                    // this file join a callback that never fires until the game restarts.
                    Debug.LogError("Failed to download partner asset from " + url);

                    // Fatal Error: Exit the game
                    DefaultModal.Show("Error Connecting To Game Server",
                        "Make sure you're connected to the internet and try again later.",
                        new ButtonConfig("Exit", () => SysaNoRestart.ResetToStartup()));
                }
            }
            // Request succeeded
            else
            {
                ResolveCompletedDownload(fileName, www.texture);
            }
        }

        private void ResolveCompletedDownload(string fileName, Texture2D downloadedTexture)
        {
            // Cache the file if it was successfully loaded before passing it back
            if (downloadedTexture != null)
            {
                // Add, not indexer: a second successful resolve for the same name would throw,
                // which the pending-request merge prevents.
                cachedTextures.Add(fileName, downloadedTexture);
            }

            Action<Texture2D> finishedRequests = pendingRequests[fileName];
            // Removed before invoking so a callback that requests the same file again gets the
            // cached texture or starts a new download instead of joining a finished request.
            pendingRequests.Remove(fileName);

            finishedRequests(downloadedTexture);
        }
    }
}
