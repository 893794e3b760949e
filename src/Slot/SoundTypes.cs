namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Shared slot sound effects.
	/// </summary>
	public enum SoundTypes
	{
		LEVER_PULL
	}
}
