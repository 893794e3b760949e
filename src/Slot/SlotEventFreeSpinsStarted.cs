namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A free-spin round has started.
	/// </summary>
	public class SlotEventFreeSpinsStarted : SlotEvent
	{
		public SlotEventFreeSpinsStarted() : base(SlotEventTypes.FREE_SPINS_STARTED)
		{
		}
	}
}
