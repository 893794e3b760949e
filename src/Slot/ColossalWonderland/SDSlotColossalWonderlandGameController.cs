namespace RENNOTIA.Foundation.Slot.ColossalWonderland
{
    using UnityEngine;
    using RENNOTIA.Foundation.Slot;

    [RequireComponent(typeof(ColossalWonderlandSlotGame))]
    /// <summary>
    /// SD's override of required controller stuff
    /// </summary>
    public class SDSlotColossalWonderlandGameController : P4FSGSlotGameController<ColossalWonderlandSlotGame>
    {
        #region Controller Implemenation
        protected override void Awake()
        {
            base.Awake();
            // These flags are set through the type name, so they are static and affect every
            // instance of these slot classes. OnDestroy never restores them.
            OBDERELFiveReelSlotGame.drawSlotInPaycharts = false;// We do not use the actual slot for auto-draw in paychart

            OBDERELFiveReelSlotGame.useHelpScreenSubRegion = true; // Use a sub-region in the selected group for displaying our help screens, as we use an alternative screenshot to present the reelstrip state.
            OBDERELFiveReelSlotGame.CONFIG_ShowRetailDashboardButtons = false; // We don't use the 'Retail' specific dashboard buttons for SD's implementation
            OBDERELColossalReelsSlotGame.CONFIG_bUseChangeDenomButton = false; // We don't use the 'Change Denom' button
            OBDERELColossalReelsSlotGame.CONFIG_bDisplayColossalUI = false; // No settings for the position of our symbols, colossals, ect...
            OBDERELColossalReelsSlotGame.CONFIG_bDisplayInvertedHeatMeter = true;


            // Set on every Awake, replacing any math model the slot already holds.
            this.Slot.mathModel = new ColossalWonderland96Percent();

            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL, HandleNextPaychart);
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL, HandlePreviousPaychart);
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL, HandleReturnToGamePaychart);
        }

        protected override void OnDestroy() 
        {
            base.OnDestroy();
            // Each removal must name the same handler method as its registration in Awake.
            // Otherwise this controller would stay subscribed after it is destroyed.
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_NEXT_PAGE_EXTERNAL, HandleNextPaychart);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_PREVIOUS_PAGE_EXTERNAL, HandlePreviousPaychart);
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.REQUEST_PAYGLASS_RETURN_TO_GAME_EXTERNAL, HandleReturnToGamePaychart);
        }

        #endregion

        #region Sub-Region Implementations

        /// <summary>
        /// The event argument is ignored and the request is passed straight to the slot.
        /// </summary>
        public virtual void HandleNextPaychart(SlotEvent e)
        {
            this.Slot.DoShowNextPaychart();
        }

        public virtual void HandlePreviousPaychart(SlotEvent e)
        {
            this.Slot.DoShowPreviousPaychart();
        }

        public virtual void HandleReturnToGamePaychart(SlotEvent e)
        {
            this.Slot.DoClosePaycharts();
        }
        #endregion Sub-Region Implementations
    }
}
