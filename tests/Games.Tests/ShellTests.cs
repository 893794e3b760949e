using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.CALTANEX;
using RENNOTIA.Foundation.CALTANEX.Api;
using RENNOTIA.Foundation.CALTANEX.Modal;
using RENNOTIA.Foundation.CALTANEX.Telemetry;
using RENNOTIA.Foundation.Slot;
using Solmevio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests
{
	// The shell's downloads and telemetry, against a data server and CDN in a local folder.
	[Collection("Engine")]
	public class ShellTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets a folder with a new GUID in
		/// its name.
		/// </summary>
		readonly string m_cdn;

		public ShellTests()
		{
			// The engine loop and the analytics log are static, so anything left from an earlier
			// test is cleared here.
			EngineLoop.Reset();
			AnalyticsLog.Calls.Clear();
			m_cdn = Path.Combine(Path.GetTempPath(), "shell-cdn-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(m_cdn, "assets"));
			Directory.CreateDirectory(Path.Combine(m_cdn, "partners"));
			CasinoInfo.DataServerHostName = "file://" + m_cdn;
			CasinoInfo.MobileCdnUrl = "file://" + m_cdn;
			APIHandler.IsReady = true;
		}

		public void Dispose()
		{
			CasinoInfo.DataServerHostName = null;
			CasinoInfo.MobileCdnUrl = null;
			// The delete is recursive, so it also removes the assets and partners subfolders and
			// any files a test wrote into them.
			Directory.Delete(m_cdn, true);
		}

		// What Kontagent was last sent for an event: its fields, and the fields packed in "data".
		static Dictionary<string, string> LastKontagent(string eventName, out Dictionary<string, string> data)
		{
			// Log entries look like "kontagent <event> <json>". The trailing space keeps one event
			// name from matching a longer one that starts with it. Last throws if no such call was
			// logged.
			string prefix = "kontagent " + eventName + " ";
			string call = AnalyticsLog.Calls.Last(c => c.StartsWith(prefix, StringComparison.Ordinal));
			Dictionary<string, string> fields = JsonConvert.DeserializeObject<Dictionary<string, string>>(call.Substring(prefix.Length));
			// The "data" field holds JSON text of its own, so it is parsed a second time.
			data = JsonConvert.DeserializeObject<Dictionary<string, string>>(fields["data"]);
			return fields;
		}

		string LoadGameAssets(string name)
		{
			string result = null;
			// result stays null until one callback runs: success sets "done" and failure stores
			// the error text. The loop then runs until either has happened, within its limit.
			AssetBundleDownloadManager.LoadGameAssets(Host.HostScene.GameInfo(name), () => result = "done", error => result = error);
			EngineLoop.RunUntil(() => result != null, 1);
			return result;
		}

		[Fact]
		public void DownloadManagerFetchesTheGamesBundleAndReportsIt()
		{
			// An empty file is enough for the load to report "done" here.
			File.WriteAllBytes(Path.Combine(m_cdn, "assets", "Party.1.0.unity3d"), new byte[0]);

			Assert.Equal("done", LoadGameAssets("Party"));
			Dictionary<string, string> data;
			LastKontagent("asset_bundle_downloaded", out data);
			Assert.Equal("Party", data["bundle_name"]);
			Assert.Equal("True", data["success"]);
		}

		[Fact]
		public void DownloadManagerReportsAMissingBundleAsAnError()
		{
			// No file is written for "Missing", so the error callback fires with a message that
			// starts with the game name.
			string error = LoadGameAssets("Missing");

			Assert.StartsWith("Missing - ", error);
			Dictionary<string, string> data;
			LastKontagent("asset_bundle_downloaded", out data);
			Assert.Equal("False", data["success"]);
		}

		static Image PartnerImage(string fileName)
		{
			GameObject go = new GameObject(fileName);
			PartnerAsset asset = go.AddComponent<PartnerAsset>();
			asset.fileName = fileName;
			asset.setNativeSize = true;
			return go.GetComponent<Image>();
		}

		// A 1x1 PNG: the signature and the IHDR chunk are all that is read of it.
		static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

		[Fact]
		public void PartnerAssetsAskingForOneFileShareOneDownload()
		{
			File.WriteAllBytes(Path.Combine(m_cdn, "partners", "logo.png"), Png);
			Image first = PartnerImage("logo.png");
			Image second = PartnerImage("logo.png");

			// Both images ask for the same file; the shared texture shows that only one load
			// served them. setNativeSize sizes the rect to the 1x1 image.
			Assert.True(EngineLoop.RunUntil(() => first.sprite != null && second.sprite != null, 1));
			Assert.Same(first.sprite.texture, second.sprite.texture);
			Assert.Equal(new Vector2(1, 1), first.rectTransform.sizeDelta);
		}

		[Fact]
		public void PartnerAssetFailureAllowedGivesNullElseShowsTheExitModal()
		{
			bool bCalled = false;
			// texture starts non-null, so Assert.Null below proves the allowed-failure callback
			// really handed back null.
			Texture2D texture = new Texture2D(1, 1);
			PartnerAssetCache.GetSprite("missing.png", t => texture = t, true);
			// A partner asset joining that download gets null too and keeps its sprite unset,
			// and the callbacks after it still run.
			Image image = PartnerImage("missing.png");
			image.GetComponent<PartnerAsset>().SetAssetName("missing.png");
			PartnerAssetCache.GetSprite("missing.png", t => bCalled = true);
			EngineLoop.RunUntil(() => bCalled, 1);
			Assert.True(bCalled);
			Assert.Null(texture);
			Assert.Null(image.sprite);
			Assert.True(GameObject.Find("DefaultModal") == null);

			// This request passes no allow-failure flag. Its callback would clear bCalled, so the
			// Assert.True below shows it did not run and the exit modal appeared instead.
			PartnerAssetCache.GetSprite("missing.png", t => bCalled = false);
			EngineLoop.RunFrames(2);
			DefaultModal modal = GameObject.Find("DefaultModal").GetComponent<DefaultModal>();
			Assert.True(bCalled);
			Assert.Equal("Exit", modal.buttons[0].label);
			// The flag is cleared first, so the assertion after the click shows that the Exit
			// button set it.
			SysaNoRestart.ResetRequested = false;
			modal.buttons[0].onClick();
			Assert.True(SysaNoRestart.ResetRequested);
		}

		[Fact]
		public void SpinTelemetryCarriesTheGamesAdminNameAndTheBet()
		{
			TelemetryManager.TrackSlotSpinStarted(250, 10000, Host.HostScene.GameInfo("SuperJackpotParty"), 1200, 3);

			Dictionary<string, string> data;
			Dictionary<string, string> fields = LastKontagent("spin_started", out data);
			Assert.Equal("SuperJackpotParty", fields["st3"]);
			Assert.Equal("250", data["bet"]);
			Assert.Equal("250", data["eventValue"]);
			Assert.Equal("0", data["win"]);
		}
	}
}

namespace Games.Tests
{
	// The top bar in the scene the host builds around SuperJackpotParty.
	[Collection("Engine")]
	public class TopBarTests
	{
		readonly StringWriter m_output = new StringWriter();
		readonly Host.HostScene m_scene;

		public TopBarTests()
		{
			// m_output collects the host's log text, which the telemetry and lobby tests search.
			m_scene = new Host.HostScene(m_output, 7);
			Assert.True(m_scene.StartGame("SuperJackpotParty"));
			// The bar takes clicks once the game's first dash info has come.
			Assert.True(EngineLoop.RunUntil(() => m_scene.TopBar.creditsText.text != "", 10));
		}

		[Fact]
		public void BarIsTheControllersSlotInterfaceAndShowsTheCreditsAfterASpin()
		{
			ISGSlotGameController controller = (ISGSlotGameController)m_scene.ParentObject.GetComponent(typeof(ISGSlotGameController));
			Assert.Same(m_scene.TopBar, controller.SlotInterface);
			long startCredits = PlayerInfo.Credits;
			Assert.Equal(startCredits.FormatCreditsString(), m_scene.TopBar.creditsText.text);

			m_scene.Execute("spin");
			// Credits change first, and the bar text may update later, so the wait covers both
			// conditions.
			Assert.True(EngineLoop.RunUntil(() => PlayerInfo.Credits != startCredits && m_scene.TopBar.creditsText.text == PlayerInfo.Credits.FormatCreditsString(), 10));
		}

		[Fact]
		public void TelemetrySessionStartsAtLoginFollowsTheCreditsAfterASpinAndStopsAtQuit()
		{
			Assert.Contains("kontagent startSession 0" + Host.HostScene.PLAYER_ID, m_output.ToString());
			Assert.Contains("adjust start", m_output.ToString());

			m_scene.Execute("spin");
			// After a spin, the last bankroll attribute sent matches the slot's credits. The next
			// assertion shows that the spin really changed them.
			Assert.Equal("appboy attribute bankroll=" + m_scene.Slot.m_iCredits, AnalyticsLog.Calls.Last(c => c.StartsWith("appboy attribute bankroll=", StringComparison.Ordinal)));
			Assert.NotEqual(Host.HostScene.STARTING_CREDITS, m_scene.Slot.m_iCredits);

			m_scene.Execute("quit");
			m_scene.Close();
			// Once the game has quit and the scene has closed, stopSession is the last analytics
			// call.
			Assert.Equal("kontagent stopSession", AnalyticsLog.Calls.Last());
		}

		[Fact]
		public void HidingTheBarTurnsCheatsOnAndShowingItTurnsThemOff()
		{
			m_scene.Execute("bar hide");
			Assert.True(PhantomGame.CONFIG_IsCheatingEnabled);
			Assert.False(m_scene.TopBar.topBar.gameObject.activeSelf);

			m_scene.Execute("bar show");
			Assert.False(PhantomGame.CONFIG_IsCheatingEnabled);
			Assert.True(m_scene.TopBar.topBar.gameObject.activeSelf);
		}

		[Fact]
		public void LobbyCashesOutAndTheBarGoes()
		{
			m_scene.Execute("bar lobby");

			Assert.True(m_scene.TopBar == null);
			Assert.True(GameObject.Find("ParentObject") == null);
			Assert.Contains("bar lobby: cash-out asked, CASH_OUT, loading screen \"Loading Lobby\", game unloaded, bar destroyed", m_output.ToString());
		}
	}
}
