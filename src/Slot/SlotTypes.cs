namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Reel layouts; selects geometry and payline shapes.
	/// </summary>
	public enum SlotTypes
	{
		OBDEREL_5X3,
		OBDEREL_5X4
	}
}
