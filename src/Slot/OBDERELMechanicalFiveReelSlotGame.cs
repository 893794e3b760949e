namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// An OBDEREL five-reel slot with mechanical reels: they run past their stop and settle back,
	/// and the pay charts draw over the reels or over the whole slot.
	/// </summary>
	public abstract class OBDERELMechanicalFiveReelSlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// Whether the reels are drawn behind the pay charts when the slot is not.
		/// </summary>
		public static bool drawReelsInPaycharts = false;
		/// <summary>
		/// Set by a controller; nothing reads it.
		/// </summary>
		public static bool bHotHotFeatureActive = false;

		public override void InitReels()
		{
			base.InitReels();
			for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
				slotReels[iReel].bAlwaysAdjustWhenStopping = true;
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
