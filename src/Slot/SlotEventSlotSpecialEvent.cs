namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A game-specific event (a bonus feature picked, etc.).
	/// </summary>
	public class SlotEventSlotSpecialEvent : SlotEvent
	{
		public int eventID;
		public int eventValue;

		public SlotEventSlotSpecialEvent(int iEventID, int iEventValue) : base(SlotEventTypes.SLOT_SPECIAL_EVENT)
		{
			eventID = iEventID;
			eventValue = iEventValue;
		}
	}
}
