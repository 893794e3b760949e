namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Draws the winning line being shown, and remembers when the shown line last changed.
	/// </summary>
	public class PaylineRenderer
	{
		public float fLastPaylineChangedTime;
		public WinningLineInfo lastDrawnLine;

		public void SetLastPaylineChangedTime()
		{
			fLastPaylineChangedTime = PhantomUtil.PhantomGetTimeMS();
		}

		public void DrawPayline(WinningLineInfo wli)
		{
			lastDrawnLine = wli;
		}
	}
}
