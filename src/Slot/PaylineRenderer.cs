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

		/// <summary>
		/// Draws a payline by index: solid while bets are placed, or with its count and credits won.
		/// </summary>
		public void DrawPayline(int payline, int winningSymbolCount, long creditsWon, bool bSolid)
		{
		}

		/// <summary>
		/// Draws a box around one symbol with the credits won.
		/// </summary>
		public void DrawPaybox(int reel, int row, long creditsWon, PhantomColor color)
		{
		}
	}
}
