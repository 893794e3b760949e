/*
 * Switches the display for bonus rounds: it hides the dashboard and applies the serialized bonus
 * subregion when a bonus starts, then restores the dashboard and the aspect-based subregion when
 * it ends.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

// SDSlotSuperJackpotPartyGameController

namespace RENNOTIA.Foundation.Slot.SuperJackpotParty
{
    [RequireComponent(typeof(SuperJackpotPartySlotGame))]
    public class SDSlotSuperJackpotPartyGameController : P4FSGSlotGameController<SuperJackpotPartySlotGame>
    {
        /// <summary>
        /// Assigned in the inspector and read only when a bonus starts.
        /// </summary>
        [SerializeField] private SGSlotGameSubregionRect m_bonusSubRegionRect;
        protected SGSlotGameSubregionRect BonusSubRegionRect { get { return this.m_bonusSubRegionRect; } }

        protected override void Awake()
        {
            base.Awake();
            // This is a static flag, so it applies to every instance of the game type.
            SuperJackpotPartySlotGame.CONFIG_useReducedGraphics = true;
        }

        protected override void UpdateProjection()
        {
            base.UpdateProjection();
        }

        public override void OnBonusStarted(SlotEvent se)
        {
            base.OnBonusStarted(se);
            SlotInterface.IsDashboardVisible = false;
            this.SubregionRect = this.BonusSubRegionRect.Current;
        }
        public override void OnBonusEnded(SlotEvent se)
        {
            base.OnBonusEnded(se);
            SlotInterface.IsDashboardVisible = true;
            // This restores the subregion chosen from the aspect rect.
            this.SubregionRect = this.AspectSubregionRect.Current;
        }
    }
}
