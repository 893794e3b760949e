/*
 * Integer constants for the reel symbol indices and a separate jackpot symbol set, used to index
 * the per-symbol arrays in the asset and math code.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.SpeedSpins.LadyOfEgypt
{
	public class LadyOfEgyptSlotEnums
	{

		public const int SYMBOL_WILD = 0;
		public const int SYMBOL_CLEOPATRA = 1;
		public const int SYMBOL_BASTET = 2;
		public const int SYMBOL_ANUBIS = 3;
		public const int SYMBOL_WADJET = 4;
		public const int SYMBOL_ANKH = 5;
		public const int SYMBOL_CROOKANDFLAIL = 6;
		public const int SYMBOL_ACE = 7;
		public const int SYMBOL_KING = 8;
		public const int SYMBOL_QUEEN = 9;
		public const int SYMBOL_JACK = 10;
		public const int SYMBOL_BONUS = 11;
		/// <summary>
		/// SYMBOL_COUNT sizes the per-symbol arrays. The three tier values continue from 12, so
		/// they fall outside any array of that length.
		/// </summary>
		public const int SYMBOL_COUNT = 12;
		public const int SYMBOL_TIER1 = 12;
		public const int SYMBOL_TIER2 = 13;
		public const int SYMBOL_TIER3 = 14;

		/// <summary>
		/// Jackpot symbols form their own range from 0 to 5, apart from the reel symbols.
		/// </summary>
		public const int JACKPOT_SYMBOL_H = 0;
		public const int JACKPOT_SYMBOL_M1 = 1;
		public const int JACKPOT_SYMBOL_M2 = 2;
		public const int JACKPOT_SYMBOL_L = 3;
		public const int JACKPOT_SYMBOL_JACKPOT = 4;
		public const int JACKPOT_SYMBOL_BLANK = 5;
		public const int JACKPOT_SYMBOL_COUNT = 6;

	}
}
