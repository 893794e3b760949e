/*
 * Gives the rest of the game one set of static calls for analytics and user tracking, routing each
 * call to one or more backends: SysaNoKontagent for Kontagent events, AdjustSDK for attribution
 * events, and AppboyManager for purchase, level and user-attribute updates. LoginComplete opens
 * the Kontagent session and subscribes to slot server events, so credit changes keep the bankroll
 * attribute current. EndSession removes that listener and stops the session. Most Track methods
 * forward their arguments unchanged, and the Update methods each push a single user attribute.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot;
using System;

namespace RENNOTIA.Foundation.CALTANEX.Telemetry
{
	/// <summary>
	/// This class is the Human API wrapper
	/// for Kontagent data gathering operations.
	/// </summary>
	public static class TelemetryManager
	{
		public static void LoginComplete() {
			SysaNoKontagent.sysaNoInit();
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SERVER_EVENT, new SlotEventDispatcher.EventHandler(HandleServerEvent));
		}
		
		public static void RetrievedCasinoData() {
			AdjustSDK.InitTokens();
			AdjustSDK.CALTANEXStartEvent();
		}
		
		public static void EndSession()
		{
			// Delegates built from the same static method compare equal, so this fresh instance
			// can stand for the one registered in LoginComplete.
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SERVER_EVENT, new SlotEventDispatcher.EventHandler(HandleServerEvent));
			KontagentBinding.stopSession();
		}
		
		private static void HandleServerEvent(SlotEvent e)
		{
			// The listener is registered only for SERVER_EVENT, so the cast expects a
			// SlotEventServerEvent; any other event type here would throw InvalidCastException.
			SlotEventServerEvent eventCasted = (SlotEventServerEvent)e;
			
			 if (eventCasted.serverEvent == ServerEventType.CREDITS_CHANGE)
			{
				// Only credit changes are forwarded, and the bankroll is read from PlayerInfo
				// rather than from the event.
				UpdateBankroll(PlayerInfo.Credits);
			}
		}
		
		public static void TrackNewRegistration(bool newRegister, string locationString) {

			// Kontagent receives a fixed newRegister of true and an empty geolocation, and then
			// Adjust records a registration.
			SysaNoKontagent.sysaNoNewRegistration(true, String.Empty, SysaNoKontagent.newRegistration);	
			AdjustSDK.CALTANEXRegisterEvent();
		}
		
		public static void TrackPurchaseSuccess(long creditsBought, long pricePaidInPennies, string transactionID)
		{
		 	// Purchases are reported only for a logged-in player. A success goes to Kontagent
		 	// revenue, to Adjust as a USD amount in pennies, and to Appboy with success true.
		 	if (PlayerInfo.IsLoggedIn)
		  	{
				SysaNoKontagent.sysaNoSendRevenueTracking(creditsBought, pricePaidInPennies);
				AdjustSDK.IAPEvent(pricePaidInPennies,"USD",transactionID);
				AppboyManager.TrackPurchaseCompletion(transactionID, pricePaidInPennies, PlayerInfo.Credits, PlayerInfo.Level, true);
			}
		}
		
		public static void TrackPurchaseFailure(long creditsBought, long pricePaidInPennies, string transactionID)
		{
			if (PlayerInfo.IsLoggedIn)
			{
				// Failures reach only Appboy, with success false; Kontagent and Adjust see only
				// successes.
				AppboyManager.TrackPurchaseCompletion(transactionID, pricePaidInPennies, PlayerInfo.Credits, PlayerInfo.Level, false);
			}
		}
		
		public static void TrackBonusCollected(long value, long bankRoll, int playerLevel)	{
			SysaNoKontagent.sysaNoBonusCollected(value, bankRoll, playerLevel, SysaNoKontagent.collectBonusEvent);
		}

		public static void TrackPromoCodeRedeemed(string promoCode, long creditsReceived, long bankRoll, string redeemType) {
			SysaNoKontagent.sysaNoPromoCodeRedeemed(promoCode, creditsReceived, bankRoll, redeemType, SysaNoKontagent.promoCodeRedeemed);
		}
		
		public static void TrackLevelUp(long creditsReceived) {
			// Appboy receives the reward with the player's current credits and level, and then the
			// level attribute is refreshed from the same PlayerInfo value.
			AppboyManager.TrackLevelUp(creditsReceived, PlayerInfo.Credits, PlayerInfo.Level);
			UpdateUserLevel(PlayerInfo.Level);
		}
		
		public static void TrackSlotSpinStarted(long totalBet, long bankRoll, Solmevio.SlotInfo game, long playerExperience, int playerLevel)
		{	
			SysaNoKontagent.sysaNoSlotSpinStarted(totalBet, bankRoll, game, playerExperience,playerLevel);
		}
		
		public static void TrackSlotSpinCompleted(long totalBet, long totalWin, long bankRoll, Solmevio.SlotInfo game, long playerExperience, int playerLevel, bool levelUp)
		{	                                    
			SysaNoKontagent.sysaNoSlotSpinCompleted(totalBet, totalWin, bankRoll, game, playerExperience,playerLevel,levelUp);
		}

		public static void TrackSlotSpecialAward(long totalBet, long totalWin, long bankRoll, Solmevio.SlotInfo game, long playerExperience, int playerLevel, bool levelUp)
		{	
			SysaNoKontagent.sysaNoSlotSpecialAward(totalBet, totalWin, bankRoll, game, playerExperience,playerLevel,levelUp);
		}
		
		public static void TrackRateUsReward(int credits) {
			SysaNoKontagent.sysaNoRateUsReward(credits);
		}
		public static void TrackRateUsSelectYes() {
			SysaNoKontagent.sysaNoRateUsSelectYes();
		}
		public static void TrackRateUsSelectNo() {
			SysaNoKontagent.sysaNoRateUsSelectNo();
		}
		/// <summary>
		/// The rate-us calls map dialog outcomes to event names: PositiveRate sends
		/// rate_us_click_rate, PositiveNoRate sends rate_us_canceled_yes, and NegativeNoFeedback
		/// sends rate_us_canceled_no.
		/// </summary>
		public static void TrackRateUsPositiveRate() {
			SysaNoKontagent.sysaNoRateUsClickedRate();
		}
		public static void TrackRateUsPositiveNoRate() {
			SysaNoKontagent.sysaNoRateUsCanceledYes();
		}
		public static void TrackRateUsNegativeNoFeedback() {
			SysaNoKontagent.sysaNoRateUsCanceledNo();
		}
		public static void TrackRateUsNegativeFeedback(string feedback) {
			SysaNoKontagent.sysaNoRateUsFeedback(feedback);
		}
		public static void TrackRateUsDontAsk() {
			SysaNoKontagent.sysaNoRateUsDontAsk();
		}
		public static void TrackLoyaltyLinkingEvent(bool successBool, long creditsReceived, string errorMessage = null) {
			SysaNoKontagent.LoyaltyLinkingEvent(successBool, errorMessage);
		}
		
		public static void TrackLoyaltyInfoEvent(bool successBool, string errorMessage = null) {
			SysaNoKontagent.LoyaltyInfoEvent(successBool, errorMessage);
		}
		
		public static void TrackAssetBundleDownloaded(string bundleName, DateTime bundleDownloadStartTime, DateTime totalDownloadStartTime, bool success, bool cancelled) {
			// Both start times are subtracted from DateTime.Now downstream, so they should be
			// local times.
			SysaNoKontagent.sysaNoAssetBundleDownloaded(bundleName, bundleDownloadStartTime, totalDownloadStartTime, success, cancelled);
		}
		
		/// <summary>
		/// Call this method when we know a user id and would like to use for engagement notifications
		/// </summary>
		/// <param name="userId">User Identifier</param>
		public static void UpdateUserId(string userId) {
			// Prefixes the id with UserPadding exactly as sysaNoInit does for Kontagent, so both
			// services receive the same padded id form.
			string userIdString = CasinoInfo.UserPadding.ToString() + userId;
			AppboyManager.UpdateAppboyUserId(userIdString);
		}
		
		/// <summary>
		/// Updates the user level.
		/// </summary>
		/// <param name="level">Level.</param>
		public static void UpdateUserLevel(int level) {
			// Level is sent as an int, while xp and bankroll below are sent as strings.
			AppboyManager.UpdateAppboyUserAttribute("level", level);
		}
		
		public static void UpdateUserExperience(long xp) {
			AppboyManager.UpdateAppboyUserAttribute("xp", xp.ToString());
		}
		
		public static void UpdateBankroll(long bankroll) {
			AppboyManager.UpdateAppboyUserAttribute("bankroll", bankroll.ToString());
		}
		
		public static void UpdateUserEmail(string emailAddress) {
			AppboyManager.UpdateAppboyEmail(emailAddress);
		}

        public static void UpdateTotalRevenue(string totalRevenue)
        {
			// Lifetime revenue is passed on as the caller's string, and the purchase count below
			// is sent as an int.
			AppboyManager.UpdateAppboyUserAttribute("life_revenue", totalRevenue);
        }

        public static void UpdateTotalPurchases(int purchaseCount)
        {
			AppboyManager.UpdateAppboyUserAttribute("life_purchases", purchaseCount);
        }
	}
}
