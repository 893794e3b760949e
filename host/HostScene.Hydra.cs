using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.AfterShock;

namespace Host
{
	// The Hydra slots in the state line: all their visible rows, and their features.
	public partial class HostScene
	{
		static int VisibleRows(OBDERELFiveReelSlotGame slot)
		{
			HydraReelSlotGame hydra = slot as HydraReelSlotGame;
			return hydra != null ? hydra.iNumberOfRows : SlotUtilityFunctions.GetSlotRowCount(slot.m_eSlotType);
		}

		static string HydraLine(OBDERELFiveReelSlotGame slot)
		{
			AfterShockSlotGame afterShock = slot as AfterShockSlotGame;
			if (afterShock != null)
			{
				AfterShockMathModel model = afterShock.GetAfterShockMathModel();
				return model.ShouldStartAfterShockFeature() ? "  respin " + model.GetRespinCounter() + "/" + model.GetNumberOfRespins() : "  respin off";
			}
			return "";
		}
	}
}
