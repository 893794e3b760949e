namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Base of every slot event; the dispatcher routes it by its type.
	/// </summary>
	public class SlotEvent
	{
		public SlotEventTypes type;

		public SlotEvent(SlotEventTypes eType)
		{
			type = eType;
		}
	}
}
