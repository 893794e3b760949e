/*
 * Picks the row count and the feature text that SlotLine puts in the slot's state line, by trying
 * to cast the slot to each Hydra game type it knows and falling back when no cast matches.
 */
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.AfterShock;
using RENNOTIA.Foundation.Slot.Hydra.SpeedSpins.LadyOfEgypt;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIsland;

namespace Host
{
	// The Hydra slots in the state line: all their visible rows, and their features.
	public partial class HostScene
	{
		/// <summary>
		/// SlotLine calls this for every reel and reads rows 1 to this count; non-Hydra slots take
		/// the count their slot type implies.
		/// </summary>
		static int VisibleRows(OBDERELFiveReelSlotGame slot)
		{
			HydraReelSlotGame hydra = slot as HydraReelSlotGame;
			return hydra != null ? hydra.iNumberOfRows : SlotUtilityFunctions.GetSlotRowCount(slot.m_eSlotType);
		}

		/// <summary>
		/// The first matching cast wins, and any other slot gives an empty string, so SlotLine can
		/// append the result unconditionally.
		/// </summary>
		static string HydraLine(OBDERELFiveReelSlotGame slot)
		{
			AfterShockSlotGame afterShock = slot as AfterShockSlotGame;
			if (afterShock != null)
			{
				AfterShockMathModel model = afterShock.GetAfterShockMathModel();
				// The counter is shown as done/total only while the model says the feature should
				// start.
				return model.ShouldStartAfterShockFeature() ? "  respin " + model.GetRespinCounter() + "/" + model.GetNumberOfRespins() : "  respin off";
			}
			AlohaIslandSlotGame aloha = slot as AlohaIslandSlotGame;
			if (aloha != null)
				return "  wild reel " + aloha.iWildReel + "  celebration " + aloha.GetCelebrations().iCurrentCelebrationLevel;
			LadyOfEgyptSlotGame egypt = slot as LadyOfEgyptSlotGame;
			// The wild reels come as a bit mask printed in binary and padded to the reel count: a
			// mask of 5 on five reels prints "00101".
			if (egypt != null)
				return "  wild mask " + System.Convert.ToString(egypt.GetLadyOfEgyptMathClass().GetWildReels(), 2).PadLeft(egypt.m_iNumberOfReels, '0') + " (" + egypt.GetNumberOfWildReels() + " wild)  celebration " + egypt.pCelebrations.iCurrentCelebrationLevel;
			return "";
		}
	}
}
