namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIsland
{
	/// <summary>
	/// AlohaIsland's layout and symbols: five reels of three rows; symbol ids index the asset
	/// map's symbol animations and are the ids of the math file.
	/// </summary>
	public class AlohaIslandSlotEnums
	{
		/// <summary>
		/// Formats a win for display, as the dashboard shows a win at that bet per line.
		/// </summary>
		public delegate string PayoutDisplayStringDelegate(long value, int iBetPerLine);

		public const int NUM_OF_REELS = 5;
		public const int NUM_OF_ROWS = 3;

		public const int SYMBOL_WILD = 0;
		public const int SYMBOL_HULA = SYMBOL_WILD + 1;
		public const int SYMBOL_SURFER = SYMBOL_HULA + 1;
		public const int SYMBOL_TIKI = SYMBOL_SURFER + 1;
		public const int SYMBOL_PINEAPPLE = SYMBOL_TIKI + 1;
		public const int SYMBOL_A = SYMBOL_PINEAPPLE + 1;
		public const int SYMBOL_K = SYMBOL_A + 1;
		public const int SYMBOL_Q = SYMBOL_K + 1;
		public const int SYMBOL_J = SYMBOL_Q + 1;
		public const int SYMBOL_COUNT = SYMBOL_J + 1;

		/// <summary>
		/// Lines of the screen coords: the reels 1 to 5 from here; the celebrations' places are
		/// lines 8 to 14.
		/// </summary>
		public const int COORDS_ReelRect1 = 0;
	}
}
