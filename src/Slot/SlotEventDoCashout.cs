namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Asks for a cash-out; the answer comes back as a CASH_OUT event.
	/// </summary>
	public class SlotEventDoCashout : SlotEvent
	{
		public SlotEventDoCashout() : base(SlotEventTypes.DO_CASHOUT)
		{
		}
	}
}
