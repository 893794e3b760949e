/*
 * Sets up Reels of Dublin's fixed pay table and one symbol strip per reel, and feeds them to the
 * base game's hooks during start-up.
 */
namespace RENNOTIA.Foundation.Slot.ReelsOfDublin
{
    /// <summary>
    /// Reels of Dublin on mechanical reels: symbol 0 is wild.
    /// </summary>
    public class ReelsOfDublinSlotGame : OBDERELMechanicalFiveReelSlotGame
    {
        public const int REELS_OF_DUBLIN_SYMBOL_WILD = 0;

        /// <summary>
        /// Set by the controller; nothing reads it.
        /// </summary>
        public static bool ActivateHHSROnMaxBet = false;

        /// <summary>
        /// One 20-stop strip per reel, each with a single wild (0). InitReelProbs needs
        /// m_iNumberOfReels to be no more than these five.
        /// </summary>
        static readonly int[][] reelStrips =
        {
            new int[] { 6, 1, 4, 3, 2, 3, 4, 0, 5, 6, 2, 3, 5, 4, 6, 2, 3, 1, 4, 5 },
            new int[] { 2, 5, 3, 0, 6, 1, 4, 2, 3, 5, 6, 1, 4, 2, 3, 6, 5, 1, 4, 3 },
            new int[] { 3, 6, 1, 4, 2, 0, 5, 3, 1, 6, 2, 4, 5, 3, 1, 2, 6, 4, 5, 1 },
            new int[] { 4, 1, 5, 2, 6, 3, 0, 4, 2, 5, 1, 6, 3, 4, 2, 1, 5, 6, 3, 2 },
            new int[] { 5, 2, 6, 3, 1, 4, 2, 0, 6, 5, 3, 1, 4, 2, 6, 3, 5, 1, 2, 4 }
        };

        public override void InitSymbolPays()
        {
            // The base call clears any earlier pays, so this table replaces them rather than
            // adding to them.
            base.InitSymbolPays();
            // Pays for one to five of a kind. The zero first two mean a line needs three, so three
            // wilds look up 50 per line bet.
            AddSymbolPay(REELS_OF_DUBLIN_SYMBOL_WILD, 0, 0, 50, 250, 1000);
            AddSymbolPay(1, 0, 0, 25, 100, 400);
            AddSymbolPay(2, 0, 0, 20, 75, 250);
            AddSymbolPay(3, 0, 0, 15, 50, 150);
            AddSymbolPay(4, 0, 0, 10, 40, 120);
            AddSymbolPay(5, 0, 0, 5, 25, 100);
            AddSymbolPay(6, 0, 0, 5, 20, 75);
        }

        public override void InitReelProbs()
        {
            base.InitReelProbs();
            for (int iReel = 0; iReel < m_iNumberOfReels; iReel++)
                slotReels[iReel].InitReelStrip(reelStrips[iReel], reelStrips[iReel].Length);
        }

        public override int GetWildSymbol()
        {
            return REELS_OF_DUBLIN_SYMBOL_WILD;
        }

        public override string GetSlotName()
        {
            return "ReelsOfDublin";
        }
    }
}
