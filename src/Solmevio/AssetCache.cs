/*
 * Loads images by URL into textures and keeps them in memory for the session and on disk under a
 * hash of the URL. LoadImage answers from memory, joins a load already under way, or starts a
 * coroutine that reads a recent enough disk copy or downloads the image, then calls the waiting
 * callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
namespace Solmevio
{

public class AssetCache : LazyPersistentSingleton<AssetCache>
{
	/// <summary>
	/// 300 hours is 12.5 days; a disk copy at least this old is downloaded again and overwritten.
	/// </summary>
	private const double MAX_CACHE_AGE_HOURS = 300;
	private static string CACHE_BASE_PATH { get { return Application.persistentDataPath + "/SOLMEVIO/Cache"; } }

	private Dictionary<string, Texture2D> _loadedTextures = new Dictionary<string, Texture2D>();
	/// <summary>
	/// Keyed by URL while a load runs, so concurrent callers share one download instead of starting
	/// their own.
	/// </summary>
	private Dictionary<string, ImageRequest> _pendingRequests = new Dictionary<string, ImageRequest>();

	public static void LoadImage(string url, Action<Texture2D> onSuccess, Action<string> onError)
	{
		if (string.IsNullOrEmpty(url)) throw new System.ArgumentException("url was empty or null");

		if (Instance._loadedTextures.ContainsKey(url))
		{
			var texture = Instance._loadedTextures[url];
			onSuccess(texture);
		}
		else if (Instance._pendingRequests.ContainsKey(url))
		{
			var request = Instance._pendingRequests[url];
			request.onSuccess += onSuccess;
			request.onError += onError;
		}
		else
		{
			Instance._pendingRequests.Add(url, new ImageRequest
			{
				onSuccess = onSuccess,
				onError = onError
			});
			Instance.StartCoroutine(Instance.LoadImageRoutine(url));
		}
	}

	public static void CacheImage(string url)
	{
		// Empty callbacks make this a prefetch that fills memory and disk for later
		// LoadCachedImage calls.
		LoadImage(url, texture => {}, error => {});
	}

	public static Texture2D LoadCachedImage(string url)
	{
		if (Instance._loadedTextures.ContainsKey(url))
			return Instance._loadedTextures[url];
		else
			return null;
	}

	private class ImageRequest
	{
		public Action<Texture2D> onSuccess;
		public Action<string> onError;
	}

	private static string CacheFileName(string key)
	{
		using (var md5 = MD5.Create())
		{
			var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
			return BitConverter.ToString(hash).Replace("-", "");
		}
	}

	private IEnumerator LoadImageRoutine(string url)
	{
		var uri = new Uri(url);
		// The whole URI picks the cache file, so URLs that differ in host or query read and write
		// separate files.
		var cachePath = CACHE_BASE_PATH + "/" + CacheFileName(uri.AbsoluteUri);

		Directory.CreateDirectory(Path.GetDirectoryName(cachePath));

		// For a missing file this gives a time centuries in the past, so the age check fails and
		// the image is downloaded.
		var written = File.GetLastWriteTimeUtc(cachePath);
		var now = System.DateTime.UtcNow;

		// check to see if the cached version is recent enough
		var totalHours = now.Subtract(written).TotalHours;
		var useCached = totalHours < MAX_CACHE_AGE_HOURS;

		WWW request;
		if (useCached)
		{
			request = new WWW("file://" + cachePath);
		}
		else
		{
			// get new version from remote
			request = new WWW(url);
		}

		yield return request;

		// The entry is taken only after the load finishes, so callbacks that joined while it ran
		// are called too.
		var requestInfo = Instance._pendingRequests.RemoveElement(url);
		if (request.error != null)
		{
           // On failure nothing is stored, so a later LoadImage for this URL tries again.
           requestInfo.onError(request.error);
		}
        else
        {
			if (!useCached) 
	            File.WriteAllBytes(cachePath, request.bytes);
			
            var texture = request.texture;
            _loadedTextures.Add(url, texture);
            requestInfo.onSuccess(texture);
        }
	}
}
}
