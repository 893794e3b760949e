namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Sent when a bonus round begins.
	/// </summary>
	public class SlotEventBonusStarted : SlotEvent
	{
		public bool hideHUDItems;

		public SlotEventBonusStarted(bool bHideHUDItems) : base(SlotEventTypes.BONUS_STARTED)
		{
			hideHUDItems = bHideHUDItems;
		}
	}
}
