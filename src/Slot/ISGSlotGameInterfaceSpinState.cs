namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Named by the slot interface only.
	/// </summary>
	public interface ISGSlotGameInterfaceSpinState
	{
	}
}
