/*
 * Runs the shared slot-controller start-up in Awake, then switches off the meters, the menu button
 * and the button mouse-overs. RequireComponent makes Unity add a NeptunesQuestSlotGame when the
 * object lacks one.
 */
using UnityEngine;

//======================================================
//======================================================
namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.NeptunesQuest
{
	//===============================================================
	//===============================================================
	[RequireComponent(typeof(NeptunesQuestSlotGame))]
	public class SDSlotNeptunesQuestGameController : P4FSGSlotGameController<NeptunesQuestSlotGame>
	{
		//===============================================================
		//===============================================================
		protected override void Awake()
		{
			base.Awake();

			// These flags are static, so they apply to every HydraDoubleMoneyBurstSlotGame in the
			// process, not just this object, and they are set only after base.Awake has run.
			HydraDoubleMoneyBurstSlotGame.CONFIG_bDisplayMeters = false;
			HydraDoubleMoneyBurstSlotGame.CONFIG_bDisplayMenuButton = false;
			HydraDoubleMoneyBurstSlotGame.CONFIG_bDisplayButtonMouseOvers = false;
		}
	}
}
