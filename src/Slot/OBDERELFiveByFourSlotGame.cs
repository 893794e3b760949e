namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// An OBDEREL five-reel slot showing four rows, with a menu button left of the dashboard that
	/// opens and closes the pay charts.
	/// </summary>
	public abstract class OBDERELFiveByFourSlotGame : OBDERELFiveReelSlotGame
	{
		/// <summary>
		/// Whether the dashboard has the menu button.
		/// </summary>
		public static bool CONFIG_NeedToDisplayMenuButtons = true;
		public static readonly PhantomPoint MENU_BUTTON_MID = new PhantomPoint(0.1f, 0.8611111f);

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			m_eSlotType = SlotTypes.OBDEREL_5X4;
		}

		public override void InitButtons()
		{
			base.InitButtons();
			PhantomRect rect = PhantomUtil.CreateRectFromCenterCoord(MENU_BUTTON_MID.x, MENU_BUTTON_MID.y, 0.0625f, 0.0833333f);
			menuButton = new PhantomButton(rect, rect, (PhantomTexture)null, (PhantomTexture)null, (PhantomTexture)null, (PhantomTexture)null);
			menuButton.buttonEventHandler = e => FireAction(m_eRenderState == RenderStates.SHOWING_PAYCHARTS ? SlotActions.CLOSE_PAYCHARTS : SlotActions.SHOW_PAYCHART);
		}

		public override void HandleInput()
		{
			base.HandleInput();
			if (CONFIG_NeedToDisplayMenuButtons && m_eRenderState != RenderStates.SHOWING_BONUS)
				menuButton.Update();
		}
	}
}
