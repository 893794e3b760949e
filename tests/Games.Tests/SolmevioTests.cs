/*
 * SlotInfo is checked for its premium window, worked out from an expiration time in Unix
 * milliseconds, for which tile it picks as thumbnail and for ownership by player level. AssetCache
 * is checked against a local HttpListener that serves a PNG and counts requests. This shows
 * whether an image came from the network, from memory or from the file cached under the persistent
 * data path.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using Solmevio;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	[Collection("Engine")]
	public class SolmevioTests
	{
		static long NowMillis()
		{
			// Milliseconds since the Unix epoch, the same scale as premiumGameExpirationTime.
			return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
		}

		[Fact]
		public void SlotInfoReadsPremiumTimeThumbnailAndOwnership()
		{
			Sprite standard = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
			Sprite duplex = Sprite.Create(new Texture2D(8, 4), new Rect(0, 0, 8, 4), new Vector2(0.5f, 0.5f));
			MobileSlotInfo mobile = new MobileSlotInfo { shortName = "sjp", niceName = "Party", levelUnlocked = 5, premiumGameExpirationTime = NowMillis() + 60000 };
			SlotInfo info = new SlotInfo(new ClientSlotInfo(), mobile) { StandardTile = standard, DuplexTile = duplex };

			// The expiry is set 60000 ms ahead, and the range allows for the time taken between
			// the two reads.
			Assert.InRange(info.PremiumTimeRemaining, 50000, 60000);
			Assert.True(info.IsPremiumGame);
			Assert.Same(duplex, info.Thumbnail);

			mobile.premiumGameExpirationTime = NowMillis() - 1000;
			Assert.False(info.IsPremiumGame);
			Assert.Same(standard, info.Thumbnail);
			// Once the game has expired, the Classic category alone brings back the duplex tile.
			mobile.gameCategory = GameCategory.Classic;
			Assert.Same(duplex, info.Thumbnail);

			PlayerInfo.Level = 4;
			Assert.False(info.PlayerOwned);
			PlayerInfo.Level = 5;
			Assert.True(info.PlayerOwned);
		}

		// A 1x1 PNG: the signature and the IHDR chunk are all that is read of it.
		static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

		[Fact]
		public void AssetCacheDownloadsOnceThenAnswersFromMemoryAndDisk()
		{
			EngineLoop.Reset();
			// A new persistent data path each run keeps the disk cache empty at the start.
			EngineLoop.PersistentDataPath = Path.Combine(Path.GetTempPath(), "assetcache-" + Guid.NewGuid().ToString("N"));
			int port = 0;
			int requests = 0;
			HttpListener listener = null;
			// Ports are tried from 18300 upward until Start succeeds. The loop's increment still
			// runs after that success, so port-- undoes it: binding 18300 leaves port at 18301,
			// and the decrement restores 18300.
			for (port = 18300; listener == null; port++)
			{
				try
				{
					listener = new HttpListener();
					listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
					listener.Start();
				}
				catch (HttpListenerException)
				{
					listener = null;
				}
			}
			port--;
			// The background thread answers every request with the PNG and counts it. Closing the
			// listener makes GetContext throw, which ends the loop.
			Thread server = new Thread(() =>
			{
				try
				{
					while (true)
					{
						HttpListenerContext context = listener.GetContext();
						Interlocked.Increment(ref requests);
						context.Response.OutputStream.Write(Png, 0, Png.Length);
						context.Response.Close();
					}
				}
				catch (Exception) { }
			}) { IsBackground = true };
			server.Start();
			try
			{
				string url = "http://127.0.0.1:" + port + "/tiles/party.png";
				Texture2D first = null, second = null;
				AssetCache.LoadImage(url, t => first = t, e => throw new Exception(e));
				AssetCache.LoadImage(url, t => second = t, e => throw new Exception(e));
				// Neither load has finished yet, so the cache has nothing to return.
				Assert.Null(AssetCache.LoadCachedImage(url));
				Assert.True(EngineLoop.RunUntil(() => first != null, 5f));
				Assert.Same(first, second);
				// The two overlapping loads were served by one request and share one texture.
				Assert.Equal(1, requests);

				Texture2D fromMemory = null;
				AssetCache.LoadImage(url, t => fromMemory = t, e => { });
				Assert.Same(first, fromMemory);
				Assert.Same(first, AssetCache.LoadCachedImage(url));

				// A new start has an empty memory cache; the file written on disk answers.
				EngineLoop.Reset();
				Texture2D fromDisk = null;
				AssetCache.LoadImage(url, t => fromDisk = t, e => throw new Exception(e));
				Assert.True(EngineLoop.RunUntil(() => fromDisk != null, 5f));
				Assert.Equal(1, requests);
				Assert.Equal(1, fromDisk.width);

				// Another query on the same path is another image: it is downloaded, not read
				// from the first one's file.
				Texture2D other = null;
				AssetCache.LoadImage(url + "?v=2", t => other = t, e => throw new Exception(e));
				Assert.True(EngineLoop.RunUntil(() => other != null, 5f));
				Assert.Equal(2, requests);
			}
			finally
			{
				listener.Close();
			}
		}
	}
}
