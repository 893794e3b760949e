/*
 * Sets up a slot game controller that runs the base wake-up setup, then gives the attached game
 * one fixed math model.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.GPlus.OBDERELSuperMultiPay.GemsGemsGems;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.OBDERELSuperMultiPay.GemsGemsGems {
/// <summary>
/// Unity adds this game component to the object if it is missing, so the controller always has one
/// to drive.
/// </summary>
[RequireComponent(typeof(GemsGemsGemsSlotGame))]
public class SDSlotGemsGemsGemsGameController : P4FSGSlotGameController<GemsGemsGemsSlotGame> {

    protected override void Awake () {
        base.Awake ();
        // This runs after base.Awake, so it replaces any model the base setup may have set.
        Slot.mathModel = new GemsGemsGems96Percent();
    }
}
}
