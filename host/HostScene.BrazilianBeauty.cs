using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.BrazilianBeauty;

namespace Host
{
	public partial class HostScene
	{
		// Brazilian Beauty's prize meter in the state line while free spins play: the prize won so
		// far, the next prize and the beauties still to land for it.
		static string BrazilianBeautyLine(OBDERELFiveReelSlotGame slot)
		{
			BrazilianBeautySlotGame game = slot as BrazilianBeautySlotGame;
			if (game == null || !game.m_bDoingFreeSpins)
				return string.Empty;
			return "  prize " + game.m_iBonusCurrentPrizeValue + " next " + game.m_iBonusNextPrizeValue + " after " + game.m_iRemainingGirls + " more";
		}
	}
}
