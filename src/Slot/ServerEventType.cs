namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The kinds of game server reports a SlotEventServerEvent carries.
	/// </summary>
	public enum ServerEventType
	{
		CREDITS_CHANGE
	}
}
