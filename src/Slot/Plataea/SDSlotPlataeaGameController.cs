/*
 * Wires the Plataea game to this math model: after base setup, Awake sets two static game flags
 * and installs a new PlataeaMathObderel94Percent on Slot.
 */
using RENNOTIA.Foundation;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Plataea
{
    [RequireComponent(typeof(Plataea))]
    public class SDSlotPlataeaGameController : P4FSGSlotGameController<Plataea>
    {
        protected override void Awake()
        {
            base.Awake();

            OBDERELFiveByFourHhsrSlotGame.ActivateHHSROnMaxBet = true;
            OBDERELFiveByFourSlotGame.CONFIG_NeedToDisplayMenuButtons = false;
            Slot.mathModel = new PlataeaMathObderel94Percent();
        }
    }
}
