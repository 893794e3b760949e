namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Frames the symbols of the winning line being shown; a forced-closed frame draws no gaps.
	/// </summary>
	public class SymbolHighlighter
	{
		public bool bForceSymbolClosed;
	}
}
