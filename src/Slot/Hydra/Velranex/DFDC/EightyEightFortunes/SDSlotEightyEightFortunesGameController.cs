/*
 * Ties the generic slot game controller to an EightyEightFortunesSlotGame component, and its Awake
 * only runs the base setup.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DFDC.EightyEightFortunes
{
    /// <summary>
    /// Unity adds the required game component when this controller is added without it.
    /// </summary>
    [RequireComponent(typeof(EightyEightFortunesSlotGame))]
    public class SDSlotEightyEightFortunesGameController : P4FSGSlotGameController<EightyEightFortunesSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
        }
    }
}
