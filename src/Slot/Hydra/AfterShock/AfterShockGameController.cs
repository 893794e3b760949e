/*
 * Configures the controller on Awake: after base setup it turns on two static HydraReelSlotGame
 * paychart flags and disables the bottom bar help button.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.AfterShock
{
[RequireComponent(typeof(AfterShockSlotGame))]
public class AfterShockGameController : P4FSGSlotGameController<AfterShockSlotGame> 
{
	protected override void Awake()
    {
    	base.Awake();
		HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		p4fBottomBar.SetHelpButtonEnabled(false); 
	}
}
}
