namespace RENNOTIA.Foundation.Slot.Plataea
{
    /// <summary>
    /// The Plataea game, played from its PlataeaMathClass: the mystery symbol is drawn anew for
    /// every spin and fills its run on reel 1. Symbol 0 (135 in free spins) is wild; three 42s
    /// (165 in free spins) start or add free spins.
    /// </summary>
    public class Plataea : OBDERELFiveByFourHhsrSlotGame
    {
        /// <summary>
        /// Plataea's math: base and free-spin strips, each drawing the spin's mystery symbol, and
        /// the pay table.
        /// </summary>
        public abstract class PlataeaMathClass : PhantomMathModel
        {
            public abstract void InitReelProbs(SlotReel[] slotReels, ref int m_iMysterySymbol);
            public abstract void InitFreeSpinReelProbs(SlotReel[] slotReels, ref int m_iMysterySymbol);
            public abstract void InitSymbolPays(int[,] slotGameSymbolPays);

            public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
            {
                return nBonusSymbols >= 3 ? 10 : 0;
            }

            public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
            {
                return GetNumberOfInitialFreeSpins(nBonusSymbols);
            }
        }

        public PlataeaMathClass mathModel;
        /// <summary>
        /// The symbol the mystery positions of the strips show this spin.
        /// </summary>
        public int m_iMysterySymbol;

        public override void InitSymbolPays()
        {
            base.InitSymbolPays();
            int[,] symbolPayTable = new int[PhantomMathModel.MAX_SYMBOL_COUNT, 5];
            mathModel.InitSymbolPays(symbolPayTable);
            AddSymbolPays(symbolPayTable);
        }

        public override void InitReelProbs()
        {
            base.InitReelProbs();
            mathModel.InitReelProbs(slotReels, ref m_iMysterySymbol);
        }

        /// <summary>
        /// Every spin draws its mystery symbol, so the strips are put on before each one.
        /// </summary>
        public override void InitReelStripsForSpin()
        {
            if (m_bDoingFreeSpins)
                mathModel.InitFreeSpinReelProbs(slotReels, ref m_iMysterySymbol);
            else
                mathModel.InitReelProbs(slotReels, ref m_iMysterySymbol);
        }

        public override int GetNumberOfInitialFreeSpins(int nScatterSymbols)
        {
            return mathModel.GetNumberOfInitialFreeSpins(nScatterSymbols);
        }

        public override int GetNumberOfRetriggerFreeSpins(int nScatterSymbols)
        {
            return mathModel.GetNumberOfRetriggerFreeSpins(nScatterSymbols);
        }

        public override int GetWildSymbol()
        {
            return mathModel.symbolImageIndices[m_bDoingFreeSpins ? 135 : 0];
        }

        public override int GetScatterSymbol()
        {
            return mathModel.symbolImageIndices[m_bDoingFreeSpins ? 165 : 42];
        }

        public override string GetSlotName()
        {
            return "Plataea";
        }
    }
}
