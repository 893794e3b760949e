namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// An OBDEREL five-reel slot with mechanical reels: they run past their stop and settle back,
	/// the pay charts draw over the reels or over the whole slot, and the hot hot feature respins
	/// the other reels once, free, when the first reel lands showing one symbol on every row.
	/// </summary>
	public abstract class OBDERELMechanicalFiveReelSlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// Whether the reels are drawn behind the pay charts when the slot is not.
		/// </summary>
		public static bool drawReelsInPaycharts = false;
		public static bool bHotHotFeatureActive = false;

		public override void InitReels()
		{
			base.InitReels();
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
				slotReels[iReel].bAlwaysAdjustWhenStopping = true;
		}

		public override bool ShouldRespin()
		{
			return bHotHotFeatureActive && ReelShowsOneSymbol(0);
		}

		public override void RenderGame()
		{
			if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS || drawSlotInPaycharts)
			{
				base.RenderGame();
				return;
			}
			if (drawReelsInPaycharts)
			{
				RenderReelPlateLayer();
				RenderSymbolsLayer();
			}
			RenderPaycharts();
		}

		public override void RenderPaycharts()
		{
			if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
				return;
			PhantomRect region = useHelpScreenSubRegion ? SlotUtilityFunctions.GetSlotReelsClipRect(m_eSlotType) : new PhantomRect(0, 0, 1, 1);
			PhantomTexture[] pages = { payglass1Drawable, payglass2Drawable, payglass3Drawable, payglass4Drawable, payglass5Drawable, payglass6Drawable, payglass7Drawable, payglass8Drawable };
			DrawUtils.SetClipRect(region);
			if (pages[m_iCurrentPaychartIndex] != null)
				pages[m_iCurrentPaychartIndex].DrawMid(region.Center());
			DrawUtils.UnSetClipRect();
		}
	}
}
