namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Sent when the pay charts are opened.
	/// </summary>
	public class SlotEventShowPaycharts : SlotEvent
	{
		public SlotEventShowPaycharts() : base(SlotEventTypes.SHOW_PAYCHARTS)
		{
		}
	}
}
