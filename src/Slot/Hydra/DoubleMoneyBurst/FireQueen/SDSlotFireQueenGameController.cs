/*
 * Attaches a Unity controller to the FireQueen slot game and gives that game the
 * FireQueen96Percent math model during Awake.
 */
using UnityEngine;

using RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.FireQueen;
namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst.FireQueen {
	/// <summary>
	/// Unity adds a FireQueenSlotGame component alongside this controller if one is missing.
	/// </summary>
	[RequireComponent(typeof(FireQueenSlotGame))]
	public class SDSlotFireQueenGameController:P4FSGSlotGameController<FireQueenSlotGame>  {
		protected override void Awake() {
			base.Awake();
			// Runs after base.Awake, so this model replaces any that the base setup assigned.
			this.Slot.mathModel = new FireQueen96Percent();
		}
	}
}
