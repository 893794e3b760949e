/*
 * Lists the values a dashboard reads from a slot, such as bankroll, bets, paylines, free and auto
 * spins and three messages, along with the actions its buttons call.
 */
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// What a dashboard shows of the slot (bets, credits, messages) and the button actions it offers.
	/// </summary>
	public interface ISlotGameDashboard
	{
		long DefaultBet { get; }
		long[] BetAmounts { get; }
		long Bankroll { get; }
		long BetPerLine { get; }
		bool IsMinBet { get; }
		bool IsDefaultBet { get; }
		bool IsMaxBet { get; }
		long TotalBet { get; }
		long WinAmount { get; }
		int PlayedPaylines { get; }
		int TotalPaylines { get; }
		bool IsDoingFreeSpins { get; }
		int FreeSpinsRemaining { get; }
		string LeftMessage { get; }
		string CenterMessage { get; }
		string RightMessage { get; }
		bool DashboardEnabled { get; }
		bool IsAutoSpinning { get; }
		int AutoSpinsRemaining { get; }
		bool IsViewingPaycharts { get; }
		bool IsSpinning { get; }
		bool IsSpinInProgress { get; }
		bool IsDoingSkillStop { get; }
		/// <summary>
		/// UseBonusDashboard, IsDashboardVisible and CheatsEnabled are the only properties a caller
		/// may set; every other property here is read-only.
		/// </summary>
		bool UseBonusDashboard { get; set; }
		bool IsDashboardVisible { get; set; }
		bool EnableDuringPaychartViewing { get; }
		bool CheatsEnabled { get; set; }

		void InsertMoney(long bankroll);
		void Spin();
		/// <summary>
		/// Called with no argument, count is -1.
		/// </summary>
		void AutoSpin(int count = -1);
		void StopAutoSpinning();
		void PauseAutoSpinning();
		void RestartAutoSpinning();
		void ShowHelp();
		void PreviousHelpPage();
		void HideHelp();
		void NextHelpPage();
		void CashOut();
		void ToggleCashMode();
		void IncrementBet();
		void DecrementBet();
		void IncrementPaylines();
		void DecrementPayline();
		void MaxBet();
	}
}
