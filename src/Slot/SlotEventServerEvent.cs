namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Something the game server reported, such as a change of the player's credits.
	/// </summary>
	public class SlotEventServerEvent : SlotEvent
	{
		public ServerEventType serverEvent;

		public SlotEventServerEvent(ServerEventType eServerEvent) : base(SlotEventTypes.SERVER_EVENT)
		{
			serverEvent = eServerEvent;
		}
	}
}
