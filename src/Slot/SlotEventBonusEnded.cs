namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Sent when a bonus round has been left, with what it won.
	/// </summary>
	public class SlotEventBonusEnded : SlotEvent
	{
		public long bonusWin;

		public SlotEventBonusEnded(long iBonusWin) : base(SlotEventTypes.BONUS_ENDED)
		{
			bonusWin = iBonusWin;
		}
	}
}
