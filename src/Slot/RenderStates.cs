namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// What the slot draws over its reels.
	/// </summary>
	public enum RenderStates
	{
		SHOWING_NO_BONUS,
		SHOWING_BONUS,
		SHOWING_PAYCHARTS
	}
}
