/*
 * Declares what a controller uses to drive one slot. It offers coroutines to load and unload the
 * slot, its state and load progress, switches to enable and show it, and UnityEvents for loading,
 * spins, payouts, bonuses, cashouts and special awards. Through ISlotGameDashboard it also
 * inherits the dashboard's values and button actions.
 */
using System;
using System.Collections;
using UnityEngine.Events;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The slot as its controller sees it: loading, state, the dashboard and the events it raises.
	/// </summary>
	public interface ISGSlotGameInterface : ISlotGameDashboard
	{
		ISGSlotGameInterfaceState State { get; }
		ISGSlotGameInterfaceSpinState SpinState { get; }
		SlotGame Slot { get; }
		SGSlotGameInfo Info { get; }
		bool IsLoaded { get; }
		float LoadProgress { get; }
		bool Enabled { get; set; }
		bool Visible { get; set; }
		long AccumulatedPayout { get; }

		UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceState, ISGSlotGameInterfaceState> OnStateChanged { get; }
		UnityEvent<ISGSlotGameInterface, ISGSlotGameInterfaceSpinState> OnSpinStateChanged { get; }
		UnityEvent<ISGSlotGameInterface> OnLoadStarted { get; }
		UnityEvent<ISGSlotGameInterface, float> OnLoadProgress { get; }
		UnityEvent<ISGSlotGameInterface, Exception> OnLoadException { get; }
		UnityEvent<ISGSlotGameInterface> OnLoaded { get; }
		/// <summary>
		/// From OnBankrollUpdated through OnIsDashboardVisibleUpdated, each event is named for a
		/// dashboard property and carries that property's type, for example long for Bankroll and
		/// string for the three messages.
		/// </summary>
		UnityEvent<long> OnBankrollUpdated { get; }
		UnityEvent<long> OnBetPerLineUpdated { get; }
		UnityEvent<long> OnTotalBetUpdated { get; }
		UnityEvent<long> OnWinAmountUpdated { get; }
		UnityEvent<int> OnPlayedPaylinesUpdated { get; }
		UnityEvent<int> OnTotalPaylinesUpdated { get; }
		UnityEvent<bool> OnIsDoingFreeSpinsUpdated { get; }
		UnityEvent<int> OnFreeSpinsRemainingUpdated { get; }
		UnityEvent<string> OnLeftMessageUpdated { get; }
		UnityEvent<string> OnCenterMessageUpdated { get; }
		UnityEvent<string> OnRightMessageUpdated { get; }
		UnityEvent<bool> OnDashboardEnabledUpdated { get; }
		UnityEvent<bool> OnIsAutoSpinningUpdated { get; }
		UnityEvent<int> OnAutoSpinsRemainingUpdated { get; }
		UnityEvent<bool> OnIsViewingPaychartsUpdated { get; }
		UnityEvent<bool> OnIsSpinningUpdated { get; }
		UnityEvent<bool> OnIsSpinInProgressUpdated { get; }
		UnityEvent<bool> OnIsDoingSkillStopUpdated { get; }
		UnityEvent<bool> OnIsDashboardVisibleUpdated { get; }
		UnityEvent<ISGSlotGameInterface> OnSpinStarted { get; }
		UnityEvent<ISGSlotGameInterface> OnSpinEnded { get; }
		UnityEvent<ISGSlotGameInterface, SlotLinePay> OnLinePayout { get; }
		UnityEvent<ISGSlotGameInterface, SlotScatterPay> OnScatterPayout { get; }
		UnityEvent<ISGSlotGameInterface, SlotPayout> OnPayout { get; }
		/// <summary>
		/// Listeners get the interface and a UnityAction&lt;bool&gt; to call back with a single
		/// bool.
		/// </summary>
		UnityEvent<ISGSlotGameInterface, UnityAction<bool>> OnDoSubmitSpin { get; }
		UnityEvent<ISGSlotGameInterface> OnInsufficentFunds { get; }
		UnityEvent<ISGSlotGameInterface> OnCashoutRequest { get; }
		UnityEvent<ISGSlotGameInterface> OnCashoutResponse { get; }
		UnityEvent<ISGSlotGameInterface, long> OnSpecialAward { get; }
		UnityEvent<ISGSlotGameInterface> OnSpecialAwardAcknowledged { get; }
		UnityEvent<ISGSlotGameInterface> OnBonusStarted { get; }
		UnityEvent<ISGSlotGameInterface> OnBonusEnded { get; }

		/// <summary>
		/// Returns an IEnumerator, so the caller steps through it, for example as a Unity
		/// coroutine. When left out, bankroll is 10000000000, bet is 100000 and betAmounts is null.
		/// </summary>
		IEnumerator DoLoad(SGSlotGameInfo info, long bankroll = 10000000000L, long bet = 100000L, long[] betAmounts = null);
		/// <summary>
		/// Takes the same pair as DoLoad's betAmounts and bet: a list of per-line amounts and a
		/// default.
		/// </summary>
		void SetBetPerLineAmounts(long[] denominations, long defaultBet);
		bool ShouldSlotHandleInput();
		/// <summary>
		/// Also an IEnumerator, stepped through like DoLoad.
		/// </summary>
		IEnumerator DoUnload();
		void AcknowledgeSpecialAward();
	}
}
