namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The slot controller component; the dashboard installs itself as its slot interface.
	/// </summary>
	public interface ISGSlotGameController
	{
		ISGSlotGameInterface SlotInterface { get; set; }
	}
}
