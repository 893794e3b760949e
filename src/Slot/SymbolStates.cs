namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// State all symbols can be set to at once.
	/// </summary>
	public enum SymbolStates
	{
		IDLE
	}
}
