namespace RENNOTIA.Foundation.Slot.ColossalWonderland
{
	/// <summary>
	/// The game's math: its five reel strips and its pays. Symbol 0 is the wild.
	/// </summary>
	public class ColossalWonderland96Percent
	{
		static readonly int[][] reelStrips =
		{
			new int[] { 1, 5, 8, 2, 6, 7, 3, 8, 5, 0, 4, 6, 7, 1, 8, 5, 2, 7, 6, 3, 8, 4, 5, 7, 6 },
			new int[] { 2, 6, 7, 3, 5, 8, 1, 7, 6, 4, 8, 5, 0, 2, 7, 6, 3, 5, 8, 1, 6, 7, 4, 8, 5 },
			new int[] { 3, 7, 6, 1, 8, 5, 4, 6, 7, 2, 5, 8, 3, 0, 6, 7, 1, 8, 5, 4, 7, 6, 2, 5, 8 },
			new int[] { 4, 8, 5, 2, 7, 6, 1, 5, 8, 3, 6, 7, 4, 8, 0, 5, 2, 6, 7, 1, 8, 5, 3, 6, 7 },
			new int[] { 5, 6, 8, 4, 7, 5, 2, 8, 6, 1, 7, 5, 3, 6, 8, 0, 4, 7, 5, 2, 6, 8, 1, 7, 6 }
		};

		/// <summary>
		/// Gives each reel its strip.
		/// </summary>
		public void InitReelProbs(SlotReel[] slotReels)
		{
			for (int iReel = 0; iReel < reelStrips.Length; iReel++)
				slotReels[iReel].InitReelStrip(reelStrips[iReel], reelStrips[iReel].Length);
		}

		/// <summary>
		/// Pays for one to five of a kind, per line bet.
		/// </summary>
		public void InitSymbolPays(SlotGame slotGame)
		{
			slotGame.AddSymbolPay(0, 0, 0, 100, 500, 2500);
			slotGame.AddSymbolPay(1, 0, 0, 50, 200, 1000);
			slotGame.AddSymbolPay(2, 0, 0, 40, 150, 500);
			slotGame.AddSymbolPay(3, 0, 0, 30, 100, 300);
			slotGame.AddSymbolPay(4, 0, 0, 25, 75, 200);
			slotGame.AddSymbolPay(5, 0, 0, 10, 30, 100);
			slotGame.AddSymbolPay(6, 0, 0, 10, 30, 100);
			slotGame.AddSymbolPay(7, 0, 0, 5, 20, 80);
			slotGame.AddSymbolPay(8, 0, 0, 5, 20, 80);
		}
	}
}
