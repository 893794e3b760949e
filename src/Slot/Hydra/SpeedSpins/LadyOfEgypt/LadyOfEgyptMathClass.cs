/*
 * Adds this game's tables to the shared Hydra speed-spins math model and draws which reels turn
 * wild. The constructor registers its weight and value keys by name. SetHydraClumpSymbols stores a
 * random wild-reel bitmask in iWildReels, which GetHydraClumpSymbol and GetWildReels read until
 * the next draw. Prize lookups index the TriggerPay, ExpandedPay and ProgresivePrizes lists.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.SpeedSpins.LadyOfEgypt
{
    public class LadyOfEgyptMathClass : HydraSpeedSpinsMathModel
    {
		private const string PROG_WEIGHTS 	= "ProgLevel";
		private const string WILD_REELS_BIN_REP = "WildReels";
		private const string BONUS_GUARANTEE 	= "BonusGuarantee";
		private const string TRIGGER_PAY	= "TriggerPay";
		private const string SPIN_MULTIPLIERS = "SpinMultipliers";
		private const string PROG_PRIZES	= "ProgresivePrizes";
		private const string EXPANDED_PAY 	= "ExpandedPay";


		private int iWildReels;

        public LadyOfEgyptMathClass()
            : base()
        {
			sWeightKeys.Add(PROG_WEIGHTS);
			sWeightKeys.Add(WILD_REELS_BIN_REP);

			sValueKeys.Add(TRIGGER_PAY);
			sValueKeys.Add(PROG_PRIZES);
			sValueKeys.Add(EXPANDED_PAY);
        }

		protected override int GetHydraClumpSymbol (int iClumpIndex, int iReelSetId, int iReel)
		{

			// Bit iReel of the mask marks that reel as wild, and only on reel set 1. For example,
			// mask 5 (binary 101) makes reels 0 and 2 wild, while reel 1 keeps iClumpIndex.
			if (((iWildReels >> iReel) & 1) == 1 && iReelSetId == 1) {
				return LadyOfEgyptSlotEnums.SYMBOL_WILD;
			}

			return iClumpIndex;
		}

		protected override int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins)
		{
			// The random ID itself is the bitmask, and null is returned after the draw.
			iWildReels = GetWeightTable(WILD_REELS_BIN_REP).GetRandomID();
			return null;
		}

		public override int GetScatterPay (int iPayIndex)
		{

			return GetArrayListValueAt(TRIGGER_PAY, iPayIndex);
		}


		public int GetExpandedPay(int iPayType)
		{
			return GetArrayListValueAt(EXPANDED_PAY, iPayType);
		}

		public int GetProgressivePrize()
		{
			// Picks a level by weight, then returns the prize at that level's index.
			int iRandomProgLevel = GetWeightTable(PROG_WEIGHTS).GetRandomID();

			return GetArrayListValueAt(PROG_PRIZES, iRandomProgLevel);
		}

		public override int GetJackpotPrizeValue (int iJackpotPrizeType)
		{
			switch(iJackpotPrizeType)
			{
			case 0:
					return GetArrayListValueAt(PROG_PRIZES, 0);
			case 1:
				return GetArrayListValueAt(PROG_PRIZES, 1);
			case 2:
				return GetArrayListValueAt(PROG_PRIZES, 2);
			// Prize types outside 0 to 2 pay 0.
			default:
				return 0;
			}
		}

		public int GetWildReels()
		{
			return iWildReels;
		}

    }
}
