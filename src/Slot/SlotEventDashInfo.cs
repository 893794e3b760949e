namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Sent by the game whenever its credits, bet or win change, for the dashboard and top bar.
	/// </summary>
	public class SlotEventDashInfo : SlotEvent
	{
		public long creditsInMachine;
		public bool buttonInputEnabled;
		public bool drawingDash;

		public SlotEventDashInfo(long credits, bool inputEnabled, bool drawing) : base(SlotEventTypes.DASH_INFO)
		{
			creditsInMachine = credits;
			buttonInputEnabled = inputEnabled;
			drawingDash = drawing;
		}
	}
}
