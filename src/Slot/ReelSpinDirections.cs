namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Direction a reel spins.
	/// </summary>
	public enum ReelSpinDirections
	{
		FORWARDS
	}
}
