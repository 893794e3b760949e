/*
 * After base setup on startup, sets flags for the HHSR max-bet option, paychart drawing, the
 * help-screen subregion and the hot feature.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation.Slot.ReelsOfDublin
{
    [RequireComponent(typeof(ReelsOfDublinSlotGame))]
    public class SDSlotReelsOfDublinGameController : P4FSGSlotGameController<ReelsOfDublinSlotGame>
    {
		protected override void Awake () {
			base.Awake();
			// These are static fields, so the values reach every instance of these game classes.
			ReelsOfDublinSlotGame.ActivateHHSROnMaxBet = true;
			OBDERELMechanicalFiveReelSlotGame.drawSlotInPaycharts = false;
			OBDERELMechanicalFiveReelSlotGame.drawReelsInPaycharts = true;
			OBDERELMechanicalFiveReelSlotGame.useHelpScreenSubRegion = true;
			OBDERELMechanicalFiveReelSlotGame.bHotHotFeatureActive = true;
		}
	}
}
