namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Game-specific event kinds sent with SlotEventSlotSpecialEvent.
	/// </summary>
	public enum SlotSpecialEventTypes
	{
		BONUS_SELECTED
	}
}
