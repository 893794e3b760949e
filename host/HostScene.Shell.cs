using System;
using System.IO;
using System.Linq;
using System.Reflection;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.CALTANEX;
using RENNOTIA.Foundation.CALTANEX.Api;
using RENNOTIA.Foundation.CALTANEX.Purchasing;
using RENNOTIA.Foundation.CALTANEX.Telemetry;
using RENNOTIA.Foundation.Slot;
using Solmevio;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	// The casino shell around the game: the top bar and its hidden twin, as the scene holds them, the
	// bar's buttons (`bar lobby|buy|offer|hide|show`) and the game asset download (`download NAME`).
	public partial class HostScene
	{
		public SysaNoBar TopBar { get; private set; }
		Button m_hideButton;
		Button m_showButton;
		bool m_bLoggedIn;

		// The game server's answers at login: the player's ID and the Kontagent key.
		public const long PLAYER_ID = 1001;
		public const string KONTAGENT_KEY = "host-kontagent-key";

		// The scene's top bar: the bar object with its texts, buttons and rects under "TopBar", and the
		// hidden bar beside it; the buttons call the bar's handlers, as the scene wires them.
		void BuildTopBar()
		{
			// The game server's part: the player is logged in, at level 1, and a one-hour hot offer runs.
			APIHandler.IsReady = true;
			PlayerInfo.Level = 1;
			HotOfferManager.OfferEndTime = Time.time + 3600;
			PlayerInfo.PlayerID = PLAYER_ID;
			CasinoInfo.KontagentKey = KONTAGENT_KEY;
			AnalyticsLog.Echo = Output;
			TelemetryManager.LoginComplete();
			TelemetryManager.RetrievedCasinoData();
			m_bLoggedIn = true;
			// The top bar installs itself on the game's controller; a game component alone has none.
			if (ParentObject.GetComponent(typeof(ISGSlotGameController)) == null)
				return;

			// The project's prefab the loading modal is made from (Resources/prefabs/SysaNoLoadingModal).
			GameObject modal = new GameObject("SysaNoLoadingModal");
			SysaNoLoadingModal loading = modal.AddComponent<SysaNoLoadingModal>();
			typeof(SysaNoLoadingModal).GetField("loadingText", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loading, UIChild<Text>(modal, "LoadingText"));
			EngineLoop.AddPrefab("prefabs/SysaNoLoadingModal", modal);

			GameObject barObject = new GameObject("SysaNoBar");
			SysaNoBar bar = barObject.AddComponent<SysaNoBar>();
			bar.topBar = UIChild<Image>(barObject, "TopBar");
			bar.topbarRect = bar.topBar.rectTransform;
			GameObject topBar = bar.topBar.gameObject;
			bar.progressRect = UIChild<Image>(topBar, "Progress").rectTransform;
			bar.xpText = UIChild<Text>(topBar, "XPText");
			bar.levelText = UIChild<Text>(topBar, "LevelText");
			bar.creditsText = UIChild<Text>(topBar, "CreditsText");
			bar.backToLobbyButton = UIChild<Button>(topBar, "LobbyButton");
			bar.backToLobbyButton.onClick.AddListener(bar.HandleLobbyButton);
			bar.buyCreditsButton = UIChild<Button>(topBar, "BuyCreditsButton");
			bar.buyCreditsButton.onClick.AddListener(bar.HandleBuyCreditsButton);
			bar.hotOfferButton = UIChild<Button>(topBar, "HotOfferButton");
			bar.hotOfferButton.onClick.AddListener(bar.HandleHotOfferButton);
			bar.hotOfferTimeText = UIChild<Text>(bar.hotOfferButton.gameObject, "HotOfferTimeText");
			m_hideButton = UIChild<Button>(topBar, "HideButton");
			m_hideButton.onClick.AddListener(bar.HandleHideButton);

			SysaNoBarHidden hidden = UIChild<SysaNoBarHidden>(barObject, "SysaNoBarHidden");
			hidden.p4fTopBar = topBar;
			m_showButton = hidden.gameObject.AddComponent<Button>();
			m_showButton.onClick.AddListener(hidden.ShowSysaNoBar);
			bar.sysaNoBarHidden = hidden.gameObject;
			hidden.gameObject.SetActive(false);
			TopBar = bar;

			// The game server's part: it answers a cash-out request by cashing the machine out.
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DO_CASHOUT, AnswerCashout);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DO_CASHOUT, AnswerCashout);
			// The bar's values once the game's first dash info has reached it.
			SlotEventDispatcher.EventHandler firstDashInfo = null;
			firstDashInfo = se =>
			{
				SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DASH_INFO, firstDashInfo);
				Output.WriteLine(BarLine());
			};
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DASH_INFO, firstDashInfo);
		}

		static void AnswerCashout(SlotEvent se)
		{
			SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.CASH_OUT));
		}

		static T UIChild<T>(GameObject parent, string name) where T : Component
		{
			GameObject child = new GameObject(name);
			child.AddComponent<RectTransform>();
			child.transform.SetParent(parent.transform);
			return child.AddComponent<T>();
		}

		public string BarLine()
		{
			return "bar: credits " + TopBar.creditsText.text + "  level " + TopBar.levelText.text + "  xp " + TopBar.xpText.text
				+ (TopBar.hotOfferButton.gameObject.activeSelf ? "  hot offer " + TopBar.hotOfferTimeText.text : "")
				+ (TopBar.topBar.gameObject.activeSelf ? "" : "  (hidden)");
		}

		// `bar lobby|buy|offer|hide|show`: presses the bar's button, runs a frame and tells what happened.
		void Bar(string[] args)
		{
			string what = args.Length > 1 ? args[1] : "";
			Button button = null;
			if (TopBar != null)
			{
				switch (what)
				{
					case "lobby": button = TopBar.backToLobbyButton; break;
					case "buy": button = TopBar.buyCreditsButton; break;
					case "offer": button = TopBar.hotOfferButton; break;
					case "hide": button = m_hideButton; break;
					case "show": button = m_showButton; break;
				}
			}
			if (button == null)
			{
				Output.WriteLine(TopBar == null ? "bar: gone" : "bar lobby|buy|offer|hide|show");
				return;
			}
			bool bCashoutAsked = false, bCashedOut = false;
			SlotEventDispatcher.EventHandler onAsked = se => bCashoutAsked = true;
			SlotEventDispatcher.EventHandler onCashedOut = se => bCashedOut = true;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.DO_CASHOUT, onAsked);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CASH_OUT, onCashedOut);
			string[] before = ShellState();
			// A click: the button fires only while interactable and shown.
			if (button.interactable && button.gameObject.activeInHierarchy)
				button.onClick.Invoke();
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.DO_CASHOUT, onAsked);
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CASH_OUT, onCashedOut);
			EngineLoop.Step();
			string[] after = ShellState();

			string changed = string.Join(", ", after.Where((state, i) => state != before[i]));
			Output.WriteLine("bar " + what + ": " + (bCashoutAsked ? "cash-out asked, " : "") + (bCashedOut ? "CASH_OUT, " : "") + (changed != "" ? changed : "nothing changed"));
			if (TopBar != null)
				Output.WriteLine(BarLine());
		}

		// What the bar's buttons can change.
		string[] ShellState()
		{
			GameObject text = GameObject.Find("SysaNoLoadingModal(Clone)/LoadingText");
			return new[]
			{
				"loading screen " + (text != null ? "\"" + text.GetComponent<Text>().text + "\"" : "none"),
				"game " + (GameObject.Find("ParentObject") != null ? "running" : "unloaded"),
				"buy credits " + (GameObject.Find("SysaNoBuyCredits") != null ? "shown" : "not shown"),
				"cheats " + (PhantomGame.CONFIG_IsCheatingEnabled ? "on" : "off"),
				"bar " + (TopBar == null ? "destroyed" : TopBar.topBar.gameObject.activeSelf ? "shown" : "hidden")
			};
		}

		// `download NAME`: fetches the game's asset bundle from the data server (CasinoInfo's setting, by
		// default a local folder whose placeholder bundles the host lays out for the games it can start).
		void Download(string[] args)
		{
			string name = args.Length > 1 ? args[1] : "";
			string folder = LocalCdnFolder();
			if (folder != null)
			{
				foreach (string game in GameNames)
				{
					string file = Path.Combine(folder, game + ".1.0.unity3d");
					if (!File.Exists(file))
						File.WriteAllBytes(file, new byte[0]);
				}
			}

			SlotInfo info = GameInfo(name);

			string result = null;
			AnalyticsLog.Echo = Output;
			AssetBundleDownloadManager.Init();
			AssetBundleDownloadManager.LoadGameAssets(info, () => result = "done", error => result = "failed: " + error,
				progress => Output.WriteLine("download " + name + ": " + (int)(progress * 100) + "%"));
			EngineLoop.RunUntil(() => result != null, 30);
			Output.WriteLine("download " + name + ": " + (result ?? "still running"));
		}

		// The game server's part: it reports the player's credits changed once a spin is settled.
		static void ReportCreditsChange()
		{
			SlotEventDispatcher.Broadcast(new SlotEventServerEvent(ServerEventType.CREDITS_CHANGE));
		}

		// `quit` and the end of input end the logged-in player's session.
		void EndSession()
		{
			if (m_bLoggedIn)
				TelemetryManager.EndSession();
			m_bLoggedIn = false;
			AnalyticsLog.Echo = null;
		}

		// The game NAME as the game server lists it: one asset bundle, version 1.0.1.
		public static SlotInfo GameInfo(string name)
		{
			ClientSlotInfo client = new ClientSlotInfo();
			client.assetBundles.Add(new AssetInfo { name = name, type = AssetDownloadType.AssetBundle, version = new AssetVersion { major = 1, minor = 0, build = 1 } });
			return new SlotInfo(client, new MobileSlotInfo { shortName = name, niceName = name });
		}

		// The local folder behind a file:// data server setting, created on first use; null for http.
		static string LocalCdnFolder()
		{
			string url = CasinoInfo.GetDataServerHostName(true) + CasinoInfo.GetDataServerAssetPath();
			if (!url.StartsWith("file://", StringComparison.Ordinal))
				return null;
			string folder = url.Substring("file://".Length);
			Directory.CreateDirectory(folder);
			return folder;
		}
	}
}
