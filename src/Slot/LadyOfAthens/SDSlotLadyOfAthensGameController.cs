/*
 * Sets the slot's math model to LadyOfAthens96Percent right after the base controller's Awake
 * runs.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.LadyOfAthens
{
	[RequireComponent(typeof(LadyOfAthensSlotGame))]
	public class SDSlotLadyOfAthensGameController : P4FSGSlotGameController<LadyOfAthensSlotGame>
	{
		protected override void Awake ()
		{

			base.Awake ();
			Slot.mathModel = new LadyOfAthens96Percent ();
		}
	}
}
