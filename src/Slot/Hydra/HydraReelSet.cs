namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// One set of reels of a Hydra game (main game, free spins ...): the reels with their strips,
	/// and the symbol places of each reel, rows 1 to iRows laid out top down in the reel's rect.
	/// </summary>
	public class HydraReelSet
	{
		public int iReelSetId;
		public SlotReel[] reels;
		PhantomRect[] m_ReelRects;
		HydraSymbol[][] m_Symbols;

		public HydraReelSet(int id, SlotReel[] pReels, PhantomRect[] reelRects, int iRows)
		{
			iReelSetId = id;
			reels = pReels;
			m_ReelRects = reelRects;
			m_Symbols = new HydraSymbol[reels.Length][];
			for (int iReel = 0; iReel < reels.Length; iReel++)
			{
				PhantomRect r = reelRects[iReel];
				float fHeight = r.h / iRows;
				m_Symbols[iReel] = new HydraSymbol[SlotReel.ROW_COUNT];
				for (int iRow = 0; iRow < SlotReel.ROW_COUNT; iRow++)
					m_Symbols[iReel][iRow] = new HydraSymbol(new PhantomPoint(r.x + r.w / 2, r.y + (iRow - 0.5f) * fHeight), r.w, fHeight);
			}
		}

		public int GetNumberOfReels()
		{
			return reels.Length;
		}

		public PhantomRect GetClipRectForReel(int iReel)
		{
			PhantomRect r = m_ReelRects[iReel];
			return new PhantomRect(r.x, r.y, r.w, r.h);
		}

		/// <summary>
		/// The rect around all the reels.
		/// </summary>
		public PhantomRect GetClipRect()
		{
			float fLeft = float.MaxValue, fTop = float.MaxValue, fRight = float.MinValue, fBottom = float.MinValue;
			foreach (PhantomRect r in m_ReelRects)
			{
				fLeft = System.Math.Min(fLeft, r.x);
				fTop = System.Math.Min(fTop, r.y);
				fRight = System.Math.Max(fRight, r.x + r.w);
				fBottom = System.Math.Max(fBottom, r.y + r.h);
			}
			return new PhantomRect(fLeft, fTop, fRight - fLeft, fBottom - fTop);
		}

		public HydraSymbol GetSymbol(int iReel, int iRow)
		{
			return m_Symbols[iReel][iRow];
		}
	}
}
