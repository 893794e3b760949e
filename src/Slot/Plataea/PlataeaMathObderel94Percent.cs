/*
 * Supplies the reel strips and pay table in two modes: a base set drawn from symbolImageIndices
 * entries 0, 8–17 and 42, and a free-spin set drawn from entries 135, 143–152 and 165. Each
 * strip-building method picks one symbol with non-zero pays at random and hands it back through
 * the ref argument. It then places a contiguous run of that symbol near the start of the first
 * reel, so reel one changes from call to call. Both methods write into the same five SlotReel
 * objects, and InitSymbolPays registers pays for both symbol sets before copying them into the
 * caller's grid.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Plataea
{
    /// <summary>
    /// Overrides the three initialisation hooks of PlataeaMathClass. Every symbol id it uses is
    /// looked up through the inherited symbolImageIndices table rather than written as a literal,
    /// so the strips and pays hold whatever values that table maps to.
    /// </summary>
    public class PlataeaMathObderel94Percent : Plataea.PlataeaMathClass
    {
        /// <summary>
        /// Holds no fields of its own, so nothing is built until one of the Init methods is called.
        /// </summary>
        public PlataeaMathObderel94Percent()
        {
        }

        /// <summary>
        /// Fills the five reels for normal play. slotReels needs at least five elements, because
        /// indices 0 to 4 are written unconditionally. The chosen mystery symbol is written back
        /// through m_iMysterySymbol, so the caller can see which symbol the run on reel one stands
        /// for.
        /// </summary>
        public override void InitReelProbs(SlotReel[] slotReels, ref int m_iMysterySymbol)
        {
            // UnityEngine.Random.Range with int arguments excludes the upper bound, so this yields
            // 8 to 17. Those are exactly the ten entries that carry non-zero pays in
            // InitSymbolPays, and 0 and 42 can never be picked.
            int mysteryIndex = UnityEngine.Random.Range(8, 18);
            // The pick is stored as the mapped value, not the raw index. A roll of 12 puts
            // symbolImageIndices[12] into the ref argument and into the strip below, the same
            // value the literal [12] entries on the strips carry.
            m_iMysterySymbol = symbolImageIndices[mysteryIndex];

            // Reel one has no [0] entries. Instead, its fourth to eleventh positions are eight
            // copies of the mystery symbol, so a roll of 12 gives reel one eight extra [12] stops
            // on top of those already scattered through the strip. It also carries many [42]
            // entries, a symbol whose pay row is all zeros.
            int[] reel1BaseStrips =
            {
                symbolImageIndices[11], symbolImageIndices[12], symbolImageIndices[42],
                m_iMysterySymbol, m_iMysterySymbol, m_iMysterySymbol, m_iMysterySymbol, m_iMysterySymbol, m_iMysterySymbol, m_iMysterySymbol, m_iMysterySymbol,
                symbolImageIndices[42], symbolImageIndices[12], symbolImageIndices[17],
                symbolImageIndices[13], symbolImageIndices[10], symbolImageIndices[42], symbolImageIndices[17],
                symbolImageIndices[16], symbolImageIndices[14], symbolImageIndices[42], symbolImageIndices[12],
                symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[17], symbolImageIndices[16],
                symbolImageIndices[42], symbolImageIndices[9], symbolImageIndices[16], symbolImageIndices[13],
                symbolImageIndices[42], symbolImageIndices[17], symbolImageIndices[14], symbolImageIndices[16],
                symbolImageIndices[13], symbolImageIndices[42], symbolImageIndices[14], symbolImageIndices[16],
                symbolImageIndices[13], symbolImageIndices[42], symbolImageIndices[9], symbolImageIndices[16],
                symbolImageIndices[11], symbolImageIndices[14], symbolImageIndices[16], symbolImageIndices[16],
                symbolImageIndices[9], symbolImageIndices[17], symbolImageIndices[16], symbolImageIndices[13],
                symbolImageIndices[17], symbolImageIndices[8], symbolImageIndices[10], symbolImageIndices[14],
                symbolImageIndices[11], symbolImageIndices[17], symbolImageIndices[8], symbolImageIndices[8],
                symbolImageIndices[12], symbolImageIndices[11], symbolImageIndices[14], symbolImageIndices[10],
                symbolImageIndices[17], symbolImageIndices[11], symbolImageIndices[8], symbolImageIndices[8],
                symbolImageIndices[16], symbolImageIndices[14], symbolImageIndices[13], symbolImageIndices[8],
                symbolImageIndices[8], symbolImageIndices[12], symbolImageIndices[9], symbolImageIndices[15],
                symbolImageIndices[13], symbolImageIndices[8], symbolImageIndices[9], symbolImageIndices[16],
                symbolImageIndices[11], symbolImageIndices[14], symbolImageIndices[10], symbolImageIndices[12],
                symbolImageIndices[13], symbolImageIndices[14], symbolImageIndices[17], symbolImageIndices[15],
                symbolImageIndices[13], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[10],
                symbolImageIndices[12], symbolImageIndices[11], symbolImageIndices[13], symbolImageIndices[9],
                symbolImageIndices[10], symbolImageIndices[16], symbolImageIndices[11], symbolImageIndices[14],
                symbolImageIndices[10], symbolImageIndices[16], symbolImageIndices[9], symbolImageIndices[12],
                symbolImageIndices[14], symbolImageIndices[11], symbolImageIndices[17], symbolImageIndices[13],
                symbolImageIndices[10], symbolImageIndices[9], symbolImageIndices[12], symbolImageIndices[11],
                symbolImageIndices[14], symbolImageIndices[10], symbolImageIndices[9], symbolImageIndices[14],
                symbolImageIndices[8], symbolImageIndices[12], symbolImageIndices[16], symbolImageIndices[13],
                symbolImageIndices[15], symbolImageIndices[8], symbolImageIndices[10], symbolImageIndices[12],
                symbolImageIndices[11], symbolImageIndices[13], symbolImageIndices[10], symbolImageIndices[8],
                symbolImageIndices[9], symbolImageIndices[12], symbolImageIndices[11], symbolImageIndices[14],
                symbolImageIndices[10], symbolImageIndices[16], symbolImageIndices[9], symbolImageIndices[8],
                symbolImageIndices[10], symbolImageIndices[15], symbolImageIndices[13], symbolImageIndices[8],
                symbolImageIndices[9], symbolImageIndices[10], symbolImageIndices[12], symbolImageIndices[16],
                symbolImageIndices[13], symbolImageIndices[8], symbolImageIndices[8]
            };

            // Reels two to five each start with four ordinary symbols followed by a run of five
            // [0] entries, another all-zero pay row. Reels two and three also carry [42] stops,
            // while reels four and five do not. Strip lengths differ per reel and are read from
            // each array when it is passed on.
            int[] reel2BaseStrips =
            {
                symbolImageIndices[10], symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[17],
                symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0],
                symbolImageIndices[14], symbolImageIndices[15], symbolImageIndices[17], symbolImageIndices[10], symbolImageIndices[16],
                symbolImageIndices[14], symbolImageIndices[9], symbolImageIndices[17], symbolImageIndices[8], symbolImageIndices[8],
                symbolImageIndices[12], symbolImageIndices[15], symbolImageIndices[14], symbolImageIndices[12], symbolImageIndices[13],
                symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[17], symbolImageIndices[14], symbolImageIndices[16],
                symbolImageIndices[42], symbolImageIndices[17], symbolImageIndices[16], symbolImageIndices[12], symbolImageIndices[42],
                symbolImageIndices[10], symbolImageIndices[14], symbolImageIndices[17], symbolImageIndices[15], symbolImageIndices[42],
                symbolImageIndices[14], symbolImageIndices[12], symbolImageIndices[11], symbolImageIndices[8], symbolImageIndices[8],
                symbolImageIndices[14], symbolImageIndices[17], symbolImageIndices[15], symbolImageIndices[11], symbolImageIndices[14],
                symbolImageIndices[17], symbolImageIndices[13], symbolImageIndices[11], symbolImageIndices[17], symbolImageIndices[15],
                symbolImageIndices[16], symbolImageIndices[9], symbolImageIndices[17], symbolImageIndices[14], symbolImageIndices[10],
                symbolImageIndices[17], symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[14], symbolImageIndices[17],
                symbolImageIndices[9], symbolImageIndices[15], symbolImageIndices[16], symbolImageIndices[14], symbolImageIndices[9],
                symbolImageIndices[17], symbolImageIndices[14], symbolImageIndices[12], symbolImageIndices[13], symbolImageIndices[15],
                symbolImageIndices[17]
            };

            // Uses the same layout as reel two: four symbols, five [0] entries, then a mix of
            // [8]–[17] with three [42] stops.
            int[] reel3BaseStrips =
            {
                symbolImageIndices[13], symbolImageIndices[12], symbolImageIndices[17], symbolImageIndices[15],
                symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0],
                symbolImageIndices[11], symbolImageIndices[17], symbolImageIndices[10], symbolImageIndices[15], symbolImageIndices[9],
                symbolImageIndices[13], symbolImageIndices[16], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[13],
                symbolImageIndices[16], symbolImageIndices[17], symbolImageIndices[15], symbolImageIndices[16], symbolImageIndices[9],
                symbolImageIndices[11], symbolImageIndices[16], symbolImageIndices[9], symbolImageIndices[12], symbolImageIndices[17],
                symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[10], symbolImageIndices[17], symbolImageIndices[42],
                symbolImageIndices[9], symbolImageIndices[11], symbolImageIndices[13], symbolImageIndices[16], symbolImageIndices[42],
                symbolImageIndices[13], symbolImageIndices[10], symbolImageIndices[17], symbolImageIndices[16], symbolImageIndices[11],
                symbolImageIndices[10], symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[42], symbolImageIndices[11],
                symbolImageIndices[9], symbolImageIndices[14], symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[16],
                symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[13], symbolImageIndices[10], symbolImageIndices[16],
                symbolImageIndices[11], symbolImageIndices[13], symbolImageIndices[10], symbolImageIndices[11], symbolImageIndices[16],
                symbolImageIndices[9], symbolImageIndices[15], symbolImageIndices[12], symbolImageIndices[13], symbolImageIndices[9],
                symbolImageIndices[15], symbolImageIndices[14], symbolImageIndices[16], symbolImageIndices[15]
            };

            // Reel four holds no [42] entries, only its opening run of five [0] and the symbols
            // [8]–[17].
            int[] reel4BaseStrips =
            {
                symbolImageIndices[14], symbolImageIndices[15], symbolImageIndices[9], symbolImageIndices[12],
                symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0],
                symbolImageIndices[12], symbolImageIndices[14], symbolImageIndices[9], symbolImageIndices[11], symbolImageIndices[16],
                symbolImageIndices[14], symbolImageIndices[11], symbolImageIndices[15], symbolImageIndices[8], symbolImageIndices[8],
                symbolImageIndices[12], symbolImageIndices[13], symbolImageIndices[15], symbolImageIndices[9], symbolImageIndices[13],
                symbolImageIndices[16], symbolImageIndices[17], symbolImageIndices[11], symbolImageIndices[10], symbolImageIndices[8],
                symbolImageIndices[8], symbolImageIndices[10], symbolImageIndices[15], symbolImageIndices[9], symbolImageIndices[16],
                symbolImageIndices[15], symbolImageIndices[17], symbolImageIndices[16], symbolImageIndices[15], symbolImageIndices[11],
                symbolImageIndices[13], symbolImageIndices[12], symbolImageIndices[16], symbolImageIndices[8], symbolImageIndices[8],
                symbolImageIndices[11], symbolImageIndices[17], symbolImageIndices[13]
            };

            // Reel five, like reel four, has no [42] entries, so its five [0] stops are the only
            // zero-pay symbols on it.
            int[] reel5BaseStrips =
            {
                symbolImageIndices[12], symbolImageIndices[16], symbolImageIndices[13], symbolImageIndices[10],
                symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0], symbolImageIndices[0],
                symbolImageIndices[14], symbolImageIndices[11], symbolImageIndices[13], symbolImageIndices[9], symbolImageIndices[8],
                symbolImageIndices[8], symbolImageIndices[16], symbolImageIndices[14], symbolImageIndices[13], symbolImageIndices[17],
                symbolImageIndices[10], symbolImageIndices[12], symbolImageIndices[9], symbolImageIndices[11], symbolImageIndices[17],
                symbolImageIndices[12], symbolImageIndices[15], symbolImageIndices[14], symbolImageIndices[11], symbolImageIndices[15],
                symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[16], symbolImageIndices[11], symbolImageIndices[12],
                symbolImageIndices[10], symbolImageIndices[8], symbolImageIndices[8], symbolImageIndices[17], symbolImageIndices[15],
                symbolImageIndices[13], symbolImageIndices[12], symbolImageIndices[9], symbolImageIndices[15], symbolImageIndices[13],
                symbolImageIndices[9], symbolImageIndices[17], symbolImageIndices[14]
            };

            // Each strip is passed with its own Length, so adding or removing entries in an array
            // above resizes that reel with no separate count to keep in step. slotReels[0]
            // receives the strip that holds the mystery run.
            slotReels[0].InitReelStrip(reel1BaseStrips, reel1BaseStrips.Length);
            slotReels[1].InitReelStrip(reel2BaseStrips, reel2BaseStrips.Length);
            slotReels[2].InitReelStrip(reel3BaseStrips, reel3BaseStrips.Length);
            slotReels[3].InitReelStrip(reel4BaseStrips, reel4BaseStrips.Length);
            slotReels[4].InitReelStrip(reel5BaseStrips, reel5BaseStrips.Length);
        }

        /// <summary>
        /// Free-spin counterpart of InitReelProbs with the same shape, but every symbol comes from
        /// the 135–165 part of symbolImageIndices. It fills the same slotReels array, so it also
        /// needs at least five elements there.
        /// </summary>
        public override void InitFreeSpinReelProbs(SlotReel[] slotReels, ref int m_iMysterySymbol)
        {
            // With the exclusive upper bound, this yields 143 to 152, the ten free-spin entries
            // with non-zero pays, so 135 and 165 cannot be chosen. A roll of 150, for example,
            // makes the mystery symbol the value at [150], whose row ends 5, 25, 100.
            int mysteryIndex = UnityEngine.Random.Range(143, 153);
            // As in the base method, the caller receives the mapped value, and that same value
            // fills the run on reel one.
            m_iMysterySymbol = symbolImageIndices[mysteryIndex];

            // The mystery run here is seven entries long, one shorter than in the base strip, and
            // reel one has no [135] entries. A [165] stop, whose pay row is all zeros, sits
            // directly on either side of the run.
            int[] reel1FreeSpinStrips =
            {
                symbolImageIndices[146], symbolImageIndices[144], symbolImageIndices[147], symbolImageIndices[165],
                m_iMysterySymbol, m_iMysterySymbol, m_iMysterySymbol, m_iMysterySymbol, m_iMysterySymbol, m_iMysterySymbol, m_iMysterySymbol,
                symbolImageIndices[165], symbolImageIndices[150], symbolImageIndices[145], symbolImageIndices[149],
                symbolImageIndices[152], symbolImageIndices[151], symbolImageIndices[144], symbolImageIndices[148],
                symbolImageIndices[151], symbolImageIndices[147], symbolImageIndices[146], symbolImageIndices[150],
                symbolImageIndices[145], symbolImageIndices[148], symbolImageIndices[147], symbolImageIndices[143],
                symbolImageIndices[143], symbolImageIndices[152], symbolImageIndices[149], symbolImageIndices[151],
                symbolImageIndices[143], symbolImageIndices[143], symbolImageIndices[149], symbolImageIndices[151],
                symbolImageIndices[144], symbolImageIndices[145], symbolImageIndices[143], symbolImageIndices[143],
                symbolImageIndices[151], symbolImageIndices[149], symbolImageIndices[152], symbolImageIndices[151],
                symbolImageIndices[144], symbolImageIndices[152]
            };

            // Reels two to five keep the base layout: four symbols, then five [135] entries, a
            // zero-pay symbol in the same role as [0] in the base strips. Reels two and three also
            // carry two [165] stops each.
            int[] reel2FreeSpinStrips =
            {
                symbolImageIndices[145], symbolImageIndices[148], symbolImageIndices[150], symbolImageIndices[152],
                symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135],
                symbolImageIndices[149], symbolImageIndices[150], symbolImageIndices[152], symbolImageIndices[147],
                symbolImageIndices[150], symbolImageIndices[149], symbolImageIndices[144], symbolImageIndices[152],
                symbolImageIndices[143], symbolImageIndices[143], symbolImageIndices[147], symbolImageIndices[150],
                symbolImageIndices[149], symbolImageIndices[147], symbolImageIndices[152], symbolImageIndices[143],
                symbolImageIndices[143], symbolImageIndices[152], symbolImageIndices[149], symbolImageIndices[151],
                symbolImageIndices[147], symbolImageIndices[152], symbolImageIndices[150], symbolImageIndices[147],
                symbolImageIndices[165], symbolImageIndices[145], symbolImageIndices[149], symbolImageIndices[152],
                symbolImageIndices[146], symbolImageIndices[165], symbolImageIndices[149]
            };

            // Same layout as reel two, with [165] appearing twice and [143]–[152] filling the
            // rest.
            int[] reel3FreeSpinStrips =
            {
                symbolImageIndices[148], symbolImageIndices[147], symbolImageIndices[152], symbolImageIndices[150],
                symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135],
                symbolImageIndices[146], symbolImageIndices[152], symbolImageIndices[145], symbolImageIndices[150],
                symbolImageIndices[144], symbolImageIndices[148], symbolImageIndices[151], symbolImageIndices[143],
                symbolImageIndices[143], symbolImageIndices[147], symbolImageIndices[151], symbolImageIndices[149],
                symbolImageIndices[150], symbolImageIndices[151], symbolImageIndices[144], symbolImageIndices[146],
                symbolImageIndices[150], symbolImageIndices[144], symbolImageIndices[147], symbolImageIndices[151],
                symbolImageIndices[143], symbolImageIndices[143], symbolImageIndices[145], symbolImageIndices[152],
                symbolImageIndices[165], symbolImageIndices[144], symbolImageIndices[146], symbolImageIndices[148],
                symbolImageIndices[151], symbolImageIndices[165], symbolImageIndices[148], symbolImageIndices[145],
                symbolImageIndices[152], symbolImageIndices[150], symbolImageIndices[146], symbolImageIndices[145],
                symbolImageIndices[148], symbolImageIndices[150], symbolImageIndices[149], symbolImageIndices[146],
                symbolImageIndices[150]
            };

            // Reel four adds a second run of five [135] entries partway down the strip, giving ten
            // [135] stops in total and no [165].
            int[] reel4FreeSpinStrips =
            {
                symbolImageIndices[149], symbolImageIndices[150], symbolImageIndices[144], symbolImageIndices[147],
                symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135],
                symbolImageIndices[147], symbolImageIndices[149], symbolImageIndices[144], symbolImageIndices[146],
                symbolImageIndices[151], symbolImageIndices[149], symbolImageIndices[146], symbolImageIndices[150],
                symbolImageIndices[143], symbolImageIndices[143], symbolImageIndices[147], symbolImageIndices[148],
                symbolImageIndices[150], symbolImageIndices[144], symbolImageIndices[147], symbolImageIndices[151],
                symbolImageIndices[152], symbolImageIndices[146], symbolImageIndices[145], symbolImageIndices[143],
                symbolImageIndices[143], symbolImageIndices[145], symbolImageIndices[150], symbolImageIndices[144],
                symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135],
                symbolImageIndices[135], symbolImageIndices[146], symbolImageIndices[148], symbolImageIndices[147],
                symbolImageIndices[151], symbolImageIndices[143], symbolImageIndices[143], symbolImageIndices[146],
                symbolImageIndices[152], symbolImageIndices[149], symbolImageIndices[144], symbolImageIndices[152],
                symbolImageIndices[151], symbolImageIndices[150], symbolImageIndices[149], symbolImageIndices[145],
                symbolImageIndices[151], symbolImageIndices[148]
            };

            // Reel five likewise has a second run of five [135] entries, ten in all, and no [165].
            int[] reel5FreeSpinStrips =
            {
                symbolImageIndices[147], symbolImageIndices[151], symbolImageIndices[148], symbolImageIndices[145],
                symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135],
                symbolImageIndices[149], symbolImageIndices[146], symbolImageIndices[148], symbolImageIndices[144],
                symbolImageIndices[143], symbolImageIndices[143], symbolImageIndices[151], symbolImageIndices[149],
                symbolImageIndices[148], symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[135],
                symbolImageIndices[135], symbolImageIndices[135], symbolImageIndices[152], symbolImageIndices[147],
                symbolImageIndices[150], symbolImageIndices[149], symbolImageIndices[146], symbolImageIndices[150],
                symbolImageIndices[143], symbolImageIndices[143], symbolImageIndices[151], symbolImageIndices[146],
                symbolImageIndices[147], symbolImageIndices[145], symbolImageIndices[143], symbolImageIndices[143],
                symbolImageIndices[152], symbolImageIndices[151], symbolImageIndices[148], symbolImageIndices[147],
                symbolImageIndices[144], symbolImageIndices[150], symbolImageIndices[148], symbolImageIndices[144],
                symbolImageIndices[152], symbolImageIndices[149], symbolImageIndices[146], symbolImageIndices[145],
                symbolImageIndices[152], symbolImageIndices[143], symbolImageIndices[143], symbolImageIndices[151],
                symbolImageIndices[146], symbolImageIndices[147], symbolImageIndices[145], symbolImageIndices[149],
                symbolImageIndices[144], symbolImageIndices[150], symbolImageIndices[148]
            };

            // The strips handed over here go to the same five reel objects the base method fills,
            // again each with its own length.
            slotReels[0].InitReelStrip(reel1FreeSpinStrips, reel1FreeSpinStrips.Length);
            slotReels[1].InitReelStrip(reel2FreeSpinStrips, reel2FreeSpinStrips.Length);
            slotReels[2].InitReelStrip(reel3FreeSpinStrips, reel3FreeSpinStrips.Length);
            slotReels[3].InitReelStrip(reel4FreeSpinStrips, reel4FreeSpinStrips.Length);
            slotReels[4].InitReelStrip(reel5FreeSpinStrips, reel5FreeSpinStrips.Length);
        }

        /// <summary>
        /// Registers a five-value pay row for each of the 24 symbols used on the strips, then
        /// copies the rows into slotGameSymbolPays in place. The grid's first dimension must cover
        /// MAX_SYMBOL_COUNT and its second must cover m_iNumberOfReels, or the copy throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override void InitSymbolPays(int[,] slotGameSymbolPays)
        {
            // [0] and [42], the symbols that form the fixed runs and fill gaps on the base strips,
            // get all-zero rows.
            AddSymbolPay(symbolImageIndices[0], 0, 0, 0, 0, 0);
            AddSymbolPay(symbolImageIndices[42], 0, 0, 0, 0, 0);
            // The base symbols fall into three tiers by their last three values: 15/50/150 for
            // [8]–[10], 10/40/150 for [11]–[14] and 5/25/100 for [15]–[17]. The first two values
            // are zero in every row.
            AddSymbolPay(symbolImageIndices[8], 0, 0, 15, 50, 150);
            AddSymbolPay(symbolImageIndices[9], 0, 0, 15, 50, 150);
            AddSymbolPay(symbolImageIndices[10], 0, 0, 15, 50, 150);
            // The second tier differs from the first only in its third and fourth values, and its
            // fifth value stays at 150.
            AddSymbolPay(symbolImageIndices[11], 0, 0, 10, 40, 150);
            AddSymbolPay(symbolImageIndices[12], 0, 0, 10, 40, 150);
            AddSymbolPay(symbolImageIndices[13], 0, 0, 10, 40, 150);
            AddSymbolPay(symbolImageIndices[14], 0, 0, 10, 40, 150);
            // The lowest tier is the only one whose fifth value drops below 150, to 100.
            AddSymbolPay(symbolImageIndices[15], 0, 0, 5, 25, 100);
            AddSymbolPay(symbolImageIndices[16], 0, 0, 5, 25, 100);
            AddSymbolPay(symbolImageIndices[17], 0, 0, 5, 25, 100);
            // [135] and [165] take the zero rows in the free-spin set that [0] and [42] have in
            // the base set.
            AddSymbolPay(symbolImageIndices[135], 0, 0, 0, 0, 0);
            AddSymbolPay(symbolImageIndices[165], 0, 0, 0, 0, 0);
            // [143]–[152] repeat the base tiers one for one, so a free-spin roll of r lands on the
            // same tier as base index r − 135. For example, 146 matches 11 with 10/40/150, and 152
            // matches 17 with 5/25/100.
            AddSymbolPay(symbolImageIndices[143], 0, 0, 15, 50, 150);
            AddSymbolPay(symbolImageIndices[144], 0, 0, 15, 50, 150);
            AddSymbolPay(symbolImageIndices[145], 0, 0, 15, 50, 150);
            AddSymbolPay(symbolImageIndices[146], 0, 0, 10, 40, 150);
            AddSymbolPay(symbolImageIndices[147], 0, 0, 10, 40, 150);
            AddSymbolPay(symbolImageIndices[148], 0, 0, 10, 40, 150);
            AddSymbolPay(symbolImageIndices[149], 0, 0, 10, 40, 150);
            AddSymbolPay(symbolImageIndices[150], 0, 0, 5, 25, 100);
            AddSymbolPay(symbolImageIndices[151], 0, 0, 5, 25, 100);
            AddSymbolPay(symbolImageIndices[152], 0, 0, 5, 25, 100);

            // The grid is filled from GetSymbolPay rather than from the literals above, and it
            // stores plain ints. This loop must therefore follow every AddSymbolPay call, since a
            // row registered afterwards would not reach the grid.
            for (int i = 0; i < MAX_SYMBOL_COUNT; i++)
            {
                // Only the first m_iNumberOfReels columns of each row are written, and any further
                // columns in the grid keep their prior values.
                for (int j = 0; j < m_iNumberOfReels; j++)
                {
                    // Every id below MAX_SYMBOL_COUNT is visited, not just the 24 registered
                    // above, so ids with no row receive whatever GetSymbolPay returns for them.
                    slotGameSymbolPays[i, j] = GetSymbolPay(i, j);
                }
            }
        }
    }
}
