namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Sent for each paying line, with the rank of its symbol and how many made it.
	/// </summary>
	public class SlotEventLinePay : SlotEvent
	{
		public int symbolRank;
		public int symbolCount;
		public bool freeSpins;

		public SlotEventLinePay(int iSymbolRank, int iSymbolCount, bool bFreeSpins) : base(SlotEventTypes.LINE_PAY)
		{
			symbolRank = iSymbolRank;
			symbolCount = iSymbolCount;
			freeSpins = bFreeSpins;
		}
	}
}
