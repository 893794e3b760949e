namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Per-row symbol animation state on a reel.
	/// </summary>
	public enum SymbolAnimStates
	{
		IDLE,
		ANIMATING,
		INVISIBLE
	}
}
