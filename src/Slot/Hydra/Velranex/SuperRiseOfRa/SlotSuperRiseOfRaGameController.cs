namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.SuperRiseOfRa
{
	#region SlotSuperRiseOfRaGameController
	public class SlotSuperRiseOfRaGameController : P4FSGSlotGameController<SuperRiseOfRaSlotGame>
	{
		protected override void Awake()
		{
			// The two paychart flags set below are static, so they apply to every
			// HydraReelSlotGame, not only this game.
			base.Awake();

			// scaling with the P4F buttons is bad artwork scaling wise, so we don't want the paycharts to use it.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;

			this.p4fBottomBar.SetHelpButtonEnabled(false);
		}
	}
	#endregion
}
