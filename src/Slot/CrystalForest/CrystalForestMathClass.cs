using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.CrystalForest
{
	/// <summary>
	/// Crystal Forest's math: the reel strips and the pay table in math-model ids, and the image id
	/// (the game's symbol) of each math-model id, which the game hands over in InitMathModel.
	/// Free spins play the same strips with each symbol's free-spin id.
	/// </summary>
	public class CrystalForestMathClass
	{
		public const int MATH_WILD = 0;
		public const int MATH_JACKPOT = 8;
		/// <summary>
		/// A free-spin math id is its base id plus 135 (ids 0 to 16) or plus 123 (the high
		/// symbols, ids 36 to 40).
		/// </summary>
		public const int FREE_SPIN_OFFSET = 135;
		public const int FREE_SPIN_HIGH_OFFSET = 123;
		public const int FIRST_HIGH_ID = 36;

		/// <summary>
		/// Base-game strips, one a reel; the stop puts strip[stop] on the top row.
		/// </summary>
		static readonly int[][] reelStrips =
		{
			new int[] { 40, 16, 12, 13, 11, 10, 38, 15, 8, 14, 13, 40, 14, 39, 37, 16, 12, 10, 39, 36, 37, 15, 38, 11, 36, 16, 13, 14, 15, 16, 15, 14, 12 },
			new int[] { 39, 16, 12, 11, 38, 12, 14, 11, 37, 40, 10, 38, 13, 13, 16, 14, 10, 13, 16, 14, 12, 15, 8, 40, 15, 36, 0, 14, 37, 16, 15, 36, 0, 39, 15 },
			new int[] { 15, 14, 0, 12, 14, 15, 11, 14, 39, 38, 13, 38, 12, 40, 37, 16, 11, 13, 10, 10, 36, 39, 37, 15, 16, 15, 16, 36, 8, 16, 12, 0, 14, 13, 40 },
			new int[] { 39, 15, 10, 38, 16, 36, 14, 14, 13, 36, 12, 15, 12, 16, 11, 39, 13, 40, 15, 0, 8, 16, 38, 11, 37, 40, 10, 15, 14, 14, 13, 37, 16, 12, 0 },
			new int[] { 13, 14, 36, 14, 8, 15, 15, 12, 37, 15, 40, 38, 16, 14, 16, 12, 16, 15, 40, 11, 13, 11, 39, 10, 16, 14, 38, 37, 10, 12, 13, 36, 39 }
		};

		/// <summary>
		/// Pays per line bet for 1 to 5 of a kind, by base math id.
		/// </summary>
		static readonly Dictionary<int, int[]> pays = new Dictionary<int, int[]>
		{
			{ MATH_WILD, new int[] { 0, 0, 50, 200, 1000 } },
			{ MATH_JACKPOT, new int[] { 0, 0, 100, 500, 2500 } },
			{ 36, new int[] { 0, 0, 25, 100, 400 } },
			{ 37, new int[] { 0, 0, 25, 100, 400 } },
			{ 38, new int[] { 0, 0, 25, 100, 400 } },
			{ 39, new int[] { 0, 0, 25, 100, 400 } },
			{ 40, new int[] { 0, 0, 25, 100, 400 } },
			{ 10, new int[] { 0, 0, 20, 75, 250 } },
			{ 11, new int[] { 0, 0, 15, 50, 150 } },
			{ 12, new int[] { 0, 0, 10, 40, 125 } },
			{ 13, new int[] { 0, 0, 5, 25, 100 } },
			{ 14, new int[] { 0, 0, 5, 20, 75 } },
			{ 15, new int[] { 0, 0, 5, 15, 50 } },
			{ 16, new int[] { 0, 0, 5, 10, 50 } }
		};

		int[] m_iSymbolImageIndices = new int[0];

		public void SetSymbolImageIndices(int[] symbolImageIndices)
		{
			m_iSymbolImageIndices = symbolImageIndices;
		}

		public static int GetFreeSpinMathID(int mathID)
		{
			return mathID + (mathID >= FIRST_HIGH_ID ? FREE_SPIN_HIGH_OFFSET : FREE_SPIN_OFFSET);
		}

		public int GetNumberOfReels()
		{
			return reelStrips.Length;
		}

		/// <summary>
		/// The reel's strip as the game's symbols, for the base game or for free spins.
		/// </summary>
		public int[] GetReelStrip(int reel, bool bFreeSpins)
		{
			int[] strip = new int[reelStrips[reel].Length];
			for (int i = 0; i < strip.Length; i++)
				strip[i] = m_iSymbolImageIndices[bFreeSpins ? GetFreeSpinMathID(reelStrips[reel][i]) : reelStrips[reel][i]];
			return strip;
		}

		/// <summary>
		/// Fills the game's pay table: each symbol and its free-spin symbol pay the same.
		/// </summary>
		public void InitSymbolPays(Dictionary<int, int[]> symbolPays)
		{
			foreach (KeyValuePair<int, int[]> pay in pays)
			{
				symbolPays[m_iSymbolImageIndices[pay.Key]] = pay.Value;
				symbolPays[m_iSymbolImageIndices[GetFreeSpinMathID(pay.Key)]] = pay.Value;
			}
		}
	}
}
