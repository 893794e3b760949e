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
		public WinningLineInfo line = new WinningLineInfo();
	}
}
