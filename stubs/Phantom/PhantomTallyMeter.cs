// Stand-in for the Phantom 2D renderer (part: tally meter). Draws nothing; keeps how many tiles are lit.
namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A row of tiles, each drawn unlit or lit, offset from one another by a fixed step.
	/// </summary>
	public class PhantomTallyMeter
	{
		private PhantomTileMap m_pUnlitTileMap;
		private PhantomTileMap m_pLitTileMap;
		private int m_iTiles;
		private float m_fTileXOffset;
		private float m_fTileYOffset;
		private int m_iLit;

		public PhantomTallyMeter(PhantomTileMap unlitTileMap, PhantomTileMap litTileMap, int iTiles, float fTileXOffset, float fTileYOffset)
		{
			m_pUnlitTileMap = unlitTileMap;
			m_pLitTileMap = litTileMap;
			m_iTiles = iTiles;
			m_fTileXOffset = fTileXOffset;
			m_fTileYOffset = fTileYOffset;
		}

		/// <summary>
		/// Draws the tiles from (fX, fY), the first iLit of them lit.
		/// </summary>
		public void DrawMid(float fX, float fY, int iLit)
		{
			m_iLit = System.Math.Min(iLit, m_iTiles);
		}

		public int GetLitCount()
		{
			return m_iLit;
		}
	}
}
