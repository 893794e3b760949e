namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Sent when a round of free spins has ended, with what the round won and the bonus that
	/// awarded it.
	/// </summary>
	public class SlotEventFreeSpinsEnded : SlotEvent
	{
		public long freeSpinsWin;
		public int denomination;
		public bool dreamWorld;
		public int freeSpinsID;

		public SlotEventFreeSpinsEnded(long iFreeSpinsWin, int iDenomination, bool bDreamWorld, int iFreeSpinsID) : base(SlotEventTypes.FREE_SPINS_ENDED)
		{
			freeSpinsWin = iFreeSpinsWin;
			denomination = iDenomination;
			dreamWorld = bDreamWorld;
			freeSpinsID = iFreeSpinsID;
		}
	}
}
