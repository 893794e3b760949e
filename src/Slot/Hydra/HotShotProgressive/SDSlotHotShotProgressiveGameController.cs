/*
 * Specializes the base slot controller for HotShotProgressiveSlotGame; Awake only runs the base
 * setup.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.HotShotProgressive
{
    /// <summary>
    /// Unity adds the game component when this controller is attached.
    /// </summary>
    [RequireComponent(typeof(HotShotProgressiveSlotGame))]
    public class SDSlotHotShotProgressiveGameController : P4FSGSlotGameController<HotShotProgressiveSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
        }
    }
}
