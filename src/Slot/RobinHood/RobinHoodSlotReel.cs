/*
 * Robin Hood reel that behaves like the base reel except for its slot adjust count.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.RobinHood
{
	public class RobinHoodSlotReel : SlotReel 
	{
		public RobinHoodSlotReel (int reelIdx, int reelStopCount, FiveReelSlotGame parentGame) : base(reelIdx, reelStopCount, parentGame)
		{
		}
		
		public override int GetSlotAdjustCount(SlotTypes slotType)
		{
			// For example, a base count of 2 gives 3.
			return base.GetSlotAdjustCount(slotType) + 1;
		}
	}
}
