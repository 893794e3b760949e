namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Sent when a bonus round has been left, with what it won.
	/// </summary>
	public class SlotEventBonusEnded : SlotEvent
	{
		public long bonusWin;
		/// <summary>
		/// The long form's bonus type, flags and result (a game's own value, e.g. the reel a
		/// feature picked).
		/// </summary>
		public int bonusType;
		public bool freeSpins;
		public bool dreamWorld;
		public int bonusResult;

		public SlotEventBonusEnded(long iBonusWin) : base(SlotEventTypes.BONUS_ENDED)
		{
			bonusWin = iBonusWin;
		}

		public SlotEventBonusEnded(long iBonusWin, int iBonusType, bool bFreeSpins, bool bDreamWorld, int iBonusResult) : this(iBonusWin)
		{
			bonusType = iBonusType;
			freeSpins = bFreeSpins;
			dreamWorld = bDreamWorld;
			bonusResult = iBonusResult;
		}
	}
}
