/*
 * Builds analytics events and sends them through KontagentBinding. Each sender fills a string
 * dictionary with event fields plus shared context such as app version, device OS and name, and a
 * millisecond Unix timestamp. It serializes that dictionary with MiniJSON into a "data" entry
 * beside empty "v" and "l" entries and passes the outer dictionary to customEvent, or to
 * revenueTracking for purchases. The rate-us and loyalty senders go through CustomMessage, which
 * also adds player state from PlayerInfo, and the three spin senders share sysaNoSendCustomSpin.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Foundation.CALTANEX.Api;

namespace RENNOTIA.Foundation.CALTANEX.Telemetry
{
	internal static class SysaNoKontagent {
		/// <summary>
		/// Event-type names passed as the first argument to customEvent. The spin, bonus, promo,
		/// registration, loyalty and asset senders use these fields, while the rate-us senders pass
		/// inline names.
		/// </summary>
		public static string spinStartedEvent = "spin_started";
		public static string spinCompletedEvent = "spin_completed";
		public static string collectBonusEvent = "collect_bonus";
		public static string gameStartedEvent = "game_started";

		public static string newRegistration = "new_registration";
		public static string promoCodeRedeemed = "promo_code_redeemed";

		// Special Award
		public static string specialAward = "special_award";

		// Loyalty Events
		public static string loyaltyLinkingEvent = "loyalty_linked";
		public static string loyaltyInfoEvent = "loyalty_info";
		
		public static string assetDownloadEvent = "asset_bundle_downloaded";
		
		/// <summary>
		/// With PlayerID -1 this returns silently, and with a null or empty key it only logs; a
		/// session starts only when both are present.
		/// </summary>
		public static void sysaNoInit() {
			if(PlayerInfo.PlayerID == -1) {
				return;
			}
			// The user id is the padding value's text followed directly by the player id, with no
			// separator; TelemetryManager.UpdateUserId builds the same form.
			string userId = CasinoInfo.UserPadding.ToString()+PlayerInfo.PlayerID.ToString();
			if(CasinoInfo.KontagentKey != null && CasinoInfo.KontagentKey.Length > 0){
				KontagentBinding.startSession(CasinoInfo.KontagentKey, false, userId);
			}
			else{
				UnityEngine.Debug.Log("Kontagent Key NULL");
			}
		}

		public static void sysaNoNewRegistration (bool newRegister, string locationString, string eventType) {
			Dictionary<string, string> dict = new Dictionary<string, string>();
			Dictionary<string, string> json = new Dictionary<string, string>();

			// playerType is "new" or "old". referringUrl and browser are fixed to "mobile", and
			// geolocation is the caller's string as given.
			string playerTye = "old";
			if(newRegister){
				playerTye = "new";
			}
			DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			// Whole milliseconds since the Unix epoch in UTC. Each sender computes this itself, so
			// every event carries its own send time.
			long msSinceEpochStart = (long)(DateTime.UtcNow - UnixEpoch).TotalMilliseconds;


			json.Add("playerType", playerTye);
			json.Add("referringUrl", "mobile");
			json.Add("browser", "mobile");
			json.Add("geolocation", locationString);
			json.Add("appVersion", APIHandler.BuildNumber);
			json.Add("deviceOS", DeviceOS);
			json.Add("deviceOSVersion", DeviceOSVersion);
			json.Add("deviceName", UnityEngine.SystemInfo.deviceModel);
			json.Add("ts",msSinceEpochStart.ToString());

			// The inner fields travel as a single JSON string under "data"; every event built in
			// this class sends v and l empty.
			string jsonStringFinal = MiniJSON.Json.Serialize(json);
			dict.Add("data", jsonStringFinal);
			dict.Add("v",string.Empty); 
			dict.Add("l",string.Empty);
			

			UnityEngine.Debug.Log("Calling Kontagent customEvent for event type: "+eventType);
			KontagentBinding.customEvent(eventType, dict);
		}

		/// <summary>
		/// Revenue reaches revenueTracking as whole pennies cast to int. The credit amount, device
		/// fields and tester flag travel only inside the data JSON.
		/// </summary>
		public static void sysaNoSendRevenueTracking(long creditsBought, long pricePaidInPennies) {
			Dictionary<string, string> dict = new Dictionary<string, string>();
			Dictionary<string, string> json = new Dictionary<string, string>();

			DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			long msSinceEpochStart = (long)(DateTime.UtcNow - UnixEpoch).TotalMilliseconds;

			//custom fields with kontagent:
			json.Add("creditAmount", creditsBought.ToString());
			json.Add("appVersion", APIHandler.BuildNumber);
			json.Add("deviceOS", DeviceOS);
			json.Add("deviceOSVersion", DeviceOSVersion);
			json.Add("deviceName", UnityEngine.SystemInfo.deviceModel);
			json.Add("ts",msSinceEpochStart.ToString());
			json.Add("isTester", PlayerInfo.IsTester.ToString());

			string jsonStringFinal = MiniJSON.Json.Serialize(json);
			dict.Add("data", jsonStringFinal);
			dict.Add("v",string.Empty); 
			dict.Add("l",string.Empty);

			
			UnityEngine.Debug.Log("Calling Kontagent customEvent for event type: "+pricePaidInPennies);
			KontagentBinding.revenueTracking((int)pricePaidInPennies, dict);

		}

		/// <summary>
		/// eventValue carries the bonus amount, and bankroll and level are the caller's values
		/// rather than readings from PlayerInfo.
		/// </summary>
		public static void sysaNoBonusCollected(long value, long bankRoll, int playerLevel, string eventType) {
			Dictionary<string, string> dict = new Dictionary<string, string>();
			Dictionary<string, string> json = new Dictionary<string, string>();
			

			DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			long msSinceEpochStart = (long)(DateTime.UtcNow - UnixEpoch).TotalMilliseconds;

			json.Add("bankroll", bankRoll.ToString());
			json.Add("appVersion", APIHandler.BuildNumber);
			json.Add("deviceOS", DeviceOS);
			json.Add("deviceOSVersion", DeviceOSVersion.ToString());
			json.Add("deviceName", UnityEngine.SystemInfo.deviceModel);
			json.Add("eventValue", value.ToString());
			json.Add("gameLevel", playerLevel.ToString());
			json.Add("ts",msSinceEpochStart.ToString());
			json.Add("isTester", PlayerInfo.IsTester.ToString());

			string jsonStringFinal = MiniJSON.Json.Serialize(json);
			dict.Add("data", jsonStringFinal);
			dict.Add("v",string.Empty); 
			dict.Add("l",string.Empty);

			UnityEngine.Debug.Log("Calling Kontagent customEvent for event type: "+eventType);
			KontagentBinding.customEvent(eventType, dict);

		}

		/// <summary>
		/// Here eventValue is the promo code text itself, and the credits granted go in
		/// creditsReceived.
		/// </summary>
		public static void sysaNoPromoCodeRedeemed(string promoCode, long creditsReceived, long bankRoll, string redeemType, string eventType) {
			Dictionary<string, string> dict = new Dictionary<string, string>();
			Dictionary<string, string> json = new Dictionary<string, string>();
			
			DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			long msSinceEpochStart = (long)(DateTime.UtcNow - UnixEpoch).TotalMilliseconds;

			json.Add("bankroll", bankRoll.ToString());
			json.Add("appVersion", APIHandler.BuildNumber);
			json.Add("deviceOS", DeviceOS);
			json.Add("deviceOSVersion", DeviceOSVersion.ToString());
			json.Add("deviceName", UnityEngine.SystemInfo.deviceModel);
			json.Add("eventValue", promoCode);
			json.Add("creditsReceived", creditsReceived.ToString());
			json.Add("redeemType", redeemType);
			json.Add("ts",msSinceEpochStart.ToString());
			json.Add("isTester", PlayerInfo.IsTester.ToString());

			string jsonStringFinal = MiniJSON.Json.Serialize(json);
			dict.Add("data", jsonStringFinal);
			dict.Add("v",string.Empty); 
			dict.Add("l",string.Empty);

			UnityEngine.Debug.Log("Calling Kontagent customEvent for event type: "+eventType);
			KontagentBinding.customEvent(eventType, dict);

		}

		/// <summary>
		/// Unlike the other senders, this one adds no device, version or tester fields and writes
		/// no log line.
		/// </summary>
		public static void sysaNoAssetBundleDownloaded(string bundleName, DateTime bundleDownloadStartTime, DateTime totalDownloadStartTime, bool success, bool cancelled) {
			Dictionary<string, string> dict = new Dictionary<string, string>();
			Dictionary<string, string> json = new Dictionary<string, string>();

			// Generate Timestamps
			DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			DateTime eventTime = DateTime.Now;
			long timestampUTCMilliseconds = (long)(eventTime.ToUniversalTime() - unixEpoch).TotalMilliseconds;
			// DateTime subtraction ignores Kind, so both start times must be local times, like
			// DateTime.Now, for these durations to come out right; only ts is converted to UTC.
			long bundleDownloadTimeMilliseconds = (long)(eventTime - bundleDownloadStartTime).TotalMilliseconds;
			long totalDownloadTimeMilliseconds = (long)(eventTime - totalDownloadStartTime).TotalMilliseconds;

			json.Add("ts", timestampUTCMilliseconds.ToString());
			json.Add("bundle_name", bundleName);
			json.Add("bundle_download_time", bundleDownloadTimeMilliseconds.ToString());
			json.Add("total_download_time", totalDownloadTimeMilliseconds.ToString());
			// Booleans go out as "True" or "False", the text bool.ToString gives.
			json.Add("success", success.ToString());
			json.Add("cancelled", cancelled.ToString());

			string jsonStringFinal = MiniJSON.Json.Serialize(json);
			dict.Add("data", jsonStringFinal);
			dict.Add("v", string.Empty);
			dict.Add("l", string.Empty);

			KontagentBinding.customEvent(assetDownloadEvent, dict);
		}

		/// <summary>
		/// A spin start reports a win of 0 and uses the bet as eventValue; the completion and
		/// special-award senders below pass the win as eventValue.
		/// </summary>
		public static void sysaNoSlotSpinStarted(long totalBet, long bankRoll, Solmevio.SlotInfo game, long playerExperience, int playerLevel) {
			sysaNoSendCustomSpin(totalBet, 0, totalBet, bankRoll, game, playerExperience, playerLevel, false, SysaNoKontagent.spinStartedEvent);
		}

		public static void sysaNoSlotSpinCompleted(long totalBet, long totalWin, long bankRoll, Solmevio.SlotInfo game, long playerExperience, int playerLevel, bool levelUp) {
			sysaNoSendCustomSpin(totalBet, totalWin, totalWin, bankRoll, game, playerExperience, playerLevel, levelUp, SysaNoKontagent.spinCompletedEvent);
		}

		public static void sysaNoSlotSpecialAward(long totalBet, long totalWin, long bankRoll, Solmevio.SlotInfo game, long playerExperience, int playerLevel, bool levelUp) {
			sysaNoSendCustomSpin(totalBet, totalWin, totalWin, bankRoll, game, playerExperience, playerLevel, levelUp, SysaNoKontagent.specialAward);
		}

		/// <summary>
		/// game must be non-null, because its AdminName fills st3 after the payload is built and
		/// just before sending.
		/// </summary>
		public static void sysaNoSendCustomSpin(long totalBet, long totalWin, long eventValue, long bankRoll, 
		                                          Solmevio.SlotInfo game, long playerExperience, int playerLevel, bool levelUp, string eventType) {
			Dictionary<string, string> dict = new Dictionary<string, string>();
			Dictionary<string, string> json = new Dictionary<string, string>();
			

			DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			long msSinceEpochStart = (long)(DateTime.UtcNow - UnixEpoch).TotalMilliseconds;

			json.Add("bankroll", bankRoll.ToString());
			json.Add("appVersion", APIHandler.BuildNumber);
			json.Add("deviceOS", DeviceOS);
			json.Add("deviceOSVersion", DeviceOSVersion);
			json.Add("deviceName", UnityEngine.SystemInfo.deviceModel);
			json.Add("eventValue", eventValue.ToString());
			json.Add("gameLevel", playerLevel.ToString());
			json.Add("ts",msSinceEpochStart.ToString());
			json.Add("isTester", PlayerInfo.IsTester.ToString());
			json.Add("bet", totalBet.ToString());
			json.Add("win", totalWin.ToString());
			json.Add("xp", playerExperience.ToString());
			json.Add("levelUp", levelUp.ToString());
			
			// Timezone
			try {
				// The UTC offset is written as TimeSpan text, for example "-05:00:00"; if the
				// lookup throws, the event is still sent without tz.
				TimeZone tz = TimeZone.CurrentTimeZone; 
				TimeSpan ts = tz.GetUtcOffset(DateTime.Now);
				json.Add("tz", ts.ToString());
			} catch {
				UnityEngine.Debug.Log("TimeZoneNotFoundException");
			}

			string jsonStringFinal = MiniJSON.Json.Serialize(json);
			dict.Add("data", jsonStringFinal);
			dict.Add("v",string.Empty); 
			dict.Add("l",string.Empty);
			// Slot events carry subtype tags st1 to st3: the fixed "Slot" and "machine", then the
			// game's AdminName.
			dict.Add("st1", "Slot");
			dict.Add("st2", "machine");
			dict.Add("st3", game.AdminName);

			KontagentBinding.customEvent(eventType, dict);

		}

		public static void sysaNoRateUsFeedback(string feedback) {
			Dictionary<string, string> customData = new Dictionary<string, string>() {
				{ "eventValue", feedback},
			};
			CustomMessage("rate_us_feedback", customData);
		}

		public static void sysaNoRateUsReward(int credits) {
			Dictionary<string, string> customData = new Dictionary<string, string>() {
				{ "eventValue", credits.ToString()},
			};
			CustomMessage("rate_us_reward", customData);
		}

		// No Need for customData or extra tags. Send empty.
		public static void sysaNoRateUsSelectYes() {
			// An empty dictionary is enough because CustomMessage adds every shared field itself.
			Dictionary<string, string> customData = new Dictionary<string, string>() {};

			CustomMessage("rate_us_yes", customData);
		}

		// No Need for customData or extra tags. Send empty.
		public static void sysaNoRateUsSelectNo() {
			Dictionary<string, string> customData = new Dictionary<string, string>() {};

			CustomMessage("rate_us_no", customData);
		}

		// No Need for customData or extra tags. Send empty.
		public static void sysaNoRateUsClickedRate() {
			Dictionary<string, string> customData = new Dictionary<string, string>() {};

			CustomMessage("rate_us_click_rate", customData);
		}

		// No Need for customData or extra tags. Send empty.
		public static void sysaNoRateUsCanceledYes() {
			Dictionary<string, string> customData = new Dictionary<string, string>() {};

			CustomMessage("rate_us_canceled_yes", customData);
		}

		// No Need for customData or extra tags. Send empty.
		public static void sysaNoRateUsCanceledNo() {
			Dictionary<string, string> customData = new Dictionary<string, string>() {};

			CustomMessage("rate_us_canceled_no", customData);
		}

		// No Need for customData or extra tags. Send empty.
		public static void sysaNoRateUsDontAsk() {
			Dictionary<string, string> customData = new Dictionary<string, string>() {};

			CustomMessage("rate_us_dont_ask", customData);
		}

		// Loyalty Link
		public static void LoyaltyLinkingEvent(bool successBool, string errorMessage = null) 
		{
			// eventValue is "True" or "False"; errorMessage is added only when one is given, so
			// events without an error omit that key.
			Dictionary<string, string> customData = new Dictionary<string, string>() { {"eventValue", successBool.ToString()} };
			if(errorMessage != null) {
				customData.Add("errorMessage", errorMessage);
			}
			CustomMessage(loyaltyLinkingEvent, customData);
		}
		
		// Loyalty Link
		public static void LoyaltyInfoEvent(bool successBool, string errorMessage = null) 
		{
			Dictionary<string, string> customData = new Dictionary<string, string>() { {"eventValue", successBool.ToString()} };

			if(errorMessage != null) {
				customData.Add("errorMessage", errorMessage);
			}
			
			CustomMessage(loyaltyInfoEvent, customData);
		}

		/// <summary>
		/// Adds the shared context and current PlayerInfo values to the caller's dictionary in
		/// place. Dictionary.Add throws ArgumentException if the caller already set any of these
		/// keys, such as bankroll or xp; eventValue and errorMessage do not clash.
		/// </summary>
		private static void CustomMessage(string eventType, Dictionary<string,string> data, string[] extra = null) {
			DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			long msSinceEpochStart = (long)(DateTime.UtcNow - UnixEpoch).TotalMilliseconds;

			data.Add("ts", msSinceEpochStart.ToString());
			data.Add("appVersion", APIHandler.BuildNumber);
			data.Add("deviceOS", DeviceOS);
			data.Add("deviceOSVersion", DeviceOSVersion.ToString());
			data.Add("deviceName", UnityEngine.SystemInfo.deviceModel);
			data.Add("isTester", PlayerInfo.IsTester.ToString());
			data.Add("bankroll", PlayerInfo.Credits.ToString());
			data.Add("xp", PlayerInfo.Experience.ToString());
			data.Add("gameLevel", PlayerInfo.Level.ToString());
			data.Add("levelUp", PlayerInfo.LeveledUpFlag.ToString());
			
			// Timezone
			try {
				TimeZone tz = TimeZone.CurrentTimeZone; 
				TimeSpan ts = tz.GetUtcOffset(DateTime.Now);
				data.Add("tz", ts.ToString());
			} catch {
				UnityEngine.Debug.Log("TimeZoneNotFoundException");
			}

			Dictionary<string, string> eventDictionary = new Dictionary<string, string>();
			string dataString = MiniJSON.Json.Serialize(data);
			eventDictionary.Add("data", dataString);
			eventDictionary.Add("v", string.Empty);
			eventDictionary.Add("l", string.Empty);

			// Extra tags are numbered from st0, so two entries become st0 and st1, unlike the st1
			// to st3 that slot spins use.
			if(extra != null) {
				for(int i = 0; i < extra.Length; i++) {
					eventDictionary.Add("st" + i, extra[i]);
				}
			}

			UnityEngine.Debug.Log("Calling Kontagent customEvent for event type: "+eventType);
			KontagentBinding.customEvent(eventType, eventDictionary);
		}

		/// <summary>
		/// Maps the running platform to "iOS", "AndroidOS" or "UnknownOS", the last covering the
		/// editor and every other platform.
		/// </summary>
		private static string DeviceOS {
			get {
				if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer) {
					return "iOS";
				}
				if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) {
					return "AndroidOS";
				}
				return "UnknownOS";
			}
		}
		/// <summary>
		/// On iOS and Android the version is the SystemInfo.operatingSystem text as Unity reports
		/// it; every other platform gets "UnknownVersion".
		/// </summary>
		private static string DeviceOSVersion {
			get {
				if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer) {
					return iOSVersion;
				}
				if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android) {
					return AndroidVersion;
				}
				return "UnknownVersion";
			}
		}
		private static string iOSVersion {
			get {
				string iOSVersionString = UnityEngine.SystemInfo.operatingSystem;
				return iOSVersionString;
			}
		}

		private static string AndroidVersion {
			get {
				string AndroidVersionString = UnityEngine.SystemInfo.operatingSystem;

				return AndroidVersionString;
			}
		}
	}
}
