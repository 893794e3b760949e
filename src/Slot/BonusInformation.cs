namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A bonus waiting in the game's bonus queue, with how long its trigger shows and how long
	/// leaving it takes (ms).
	/// </summary>
	public class BonusInformation
	{
		public BonusRoundTasks eTaskType = BonusRoundTasks.BONUS;
		public int iUniqueID;
		public bool m_bUsePayoutTaskQueue;
		public float fTimeToShowTriggered;
		public float fTimeToTransitionOutOf;
		public bool bNeedsToShowPaylineInfo;
		public int iFreeSpinCount;
		public bool bHideHUDItems;
		public WinningLineInfo line = new WinningLineInfo();
		/// <summary>
		/// A payout task: whether it takes the reels' line and scatter pays.
		/// </summary>
		public bool bAddPaylinePayoutsEvent;
		public bool bAddScatterPayoutsEvent;
		public bool bAddBonusOnlyPayoutEvent;
		/// <summary>
		/// A free-spin round: the tasks of its current spin, and whether they have been queued.
		/// </summary>
		public PhantomArrayList<BonusInformation> m_TaskQueue = new PhantomArrayList<BonusInformation>();
		public bool m_bSetPayoutTasks;

		public void PayoutTasksSet(bool bSet)
		{
			m_bSetPayoutTasks = bSet;
		}
	}
}
